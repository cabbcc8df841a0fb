// Stand-in for the outside HTML/RTF converter class CalvoTia.HR.Hrn that 031_QualaTix (QualaTix.exe)
// calls for note texts. Only the members QualaTix calls are here. RTF to HTML is handed on to the
// RtfPipe package; HTML to RTF is done the plainest way for the tags notes use (paragraphs, line
// breaks, bold, italic, underline, list items, entities). The licence key is kept and not evaluated;
// the flags are kept and change nothing.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace CalvoTia.HR
{
    public class Hrn
    {
        private static string licenseKey = string.Empty;
        private int flags;
        private readonly List<string> pictureNames = new List<string>();

        public string WebFolder { get; set; } = string.Empty;

        public string PictureNamePrefix { get; set; } = string.Empty;

        public static void HrsSetLicenseKey(string key)
        {
            licenseKey = key ?? string.Empty;
        }

        public void HrsSetFlags(bool set, int flag)
        {
            flags = set ? (flags | flag) : (flags & ~flag);
        }

        /// <summary>
        /// direction 1: HTML to RTF, direction 2: RTF to HTML; anything else returns the text as is.
        /// </summary>
        public string HrsConvertBuffer(string text, int direction)
        {
            pictureNames.Clear();
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            if (direction == 1)
            {
                return HtmlToRtf(text);
            }
            if (direction == 2)
            {
                RtfPipe.RtfHtmlSettings settings = new RtfPipe.RtfHtmlSettings();
                if (PictureNamePrefix.Length > 0)
                {
                    settings.ImageUriGetter = SavePicture;
                }
                return RtfPipe.Rtf.ToHtml(text, settings);
            }
            return text;
        }

        public int HrsGetPictCount()
        {
            return pictureNames.Count;
        }

        public string HrsGetPictName(int index)
        {
            return pictureNames[index];
        }

        private string SavePicture(RtfPipe.Picture picture)
        {
            byte[] bytes = picture.Bytes;
            string ext = ".img";
            if (bytes.Length > 3 && bytes[0] == 0x89 && bytes[1] == 0x50) ext = ".png";
            else if (bytes.Length > 2 && bytes[0] == 0xFF && bytes[1] == 0xD8) ext = ".jpg";
            string name = PictureNamePrefix + (pictureNames.Count + 1) + ext;
            string path = Path.IsPathRooted(name) || WebFolder.Length == 0 ? name : Path.Combine(WebFolder, name);
            File.WriteAllBytes(path, bytes);
            pictureNames.Add(name);
            return name;
        }

        private static readonly Regex Hidden = new Regex(@"<(style|script|head|title)\b[^>]*>.*?</\1\s*>|<!--.*?-->",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Token = new Regex(@"<(/?)([a-zA-Z0-9]+)[^>]*>|[^<]+|<", RegexOptions.Singleline);

        private static string HtmlToRtf(string html)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 ");
            bool lineStarted = false;
            foreach (Match m in Token.Matches(Hidden.Replace(html, string.Empty)))
            {
                if (!m.Groups[2].Success)
                {
                    string text = Regex.Replace(WebUtility.HtmlDecode(m.Value), @"\s+", " ");
                    if (!lineStarted) text = text.TrimStart();
                    if (text.Length == 0) continue;
                    AppendText(rtf, text);
                    lineStarted = true;
                    continue;
                }
                bool close = m.Groups[1].Value.Length > 0;
                switch (m.Groups[2].Value.ToLowerInvariant())
                {
                    case "p":
                    case "div":
                    case "h1":
                    case "h2":
                    case "h3":
                    case "li":
                        if (close || lineStarted)
                        {
                            if (lineStarted) rtf.Append(@"\par ");
                            lineStarted = false;
                        }
                        if (!close && m.Groups[2].Value.ToLowerInvariant() == "li") rtf.Append(@"\bullet  ");
                        break;
                    case "br":
                        rtf.Append(@"\line ");
                        lineStarted = false;
                        break;
                    case "b":
                    case "strong":
                        rtf.Append(close ? @"\b0 " : @"\b ");
                        break;
                    case "i":
                    case "em":
                        rtf.Append(close ? @"\i0 " : @"\i ");
                        break;
                    case "u":
                        rtf.Append(close ? @"\ulnone " : @"\ul ");
                        break;
                }
            }
            if (lineStarted) rtf.Append(@"\par ");
            rtf.Append("}");
            return rtf.ToString();
        }

        private static void AppendText(StringBuilder rtf, string text)
        {
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c < 128) rtf.Append(c);
                else rtf.Append(@"\u").Append(((int)(short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
            }
        }
    }
}
