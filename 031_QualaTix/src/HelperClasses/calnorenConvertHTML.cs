/*
 * Wraps one converter object from the CalvoTia.HR namespace, configured once in the constructor,
 * and passes text through its HrsConvertBuffer call in one of two modes. The RTF-to-HTML path also
 * rewrites div tags as p tags.
 */
using System;
using System.Text;

namespace QualaTix.HelperClasses
{
    class CALNORENConvertHTML
    {
        /// <summary>
        /// The licence call is made on the type before the instance exists, and both flag settings
        /// then apply to every conversion this object performs.
        /// </summary>
        public CALNORENConvertHTML()
        {
            CalvoTia.HR.Hrn.HrsSetLicenseKey("<HRN_LICENSE_KEY>");
            converter = new CalvoTia.HR.Hrn();

            // Set additional conversion options as needed.
            converter.HrsSetFlags(true, 2);
            converter.HrsSetFlags(true, 1024);
        }

        public string CovertHTMLtoRTF(string theHTML)
        {
            StringBuilder theSB = new StringBuilder();
            // Empty input skips the converter and yields an empty string; null input throws on the
            // Length check.
            if (theHTML.Length > 0)
            {
                theSB.Append(converter.HrsConvertBuffer(theHTML, 1));
            }
            return theSB.ToString();
        }

        public string CovertRTFtoHTML(string theRTF)
        {
            StringBuilder theSB = new StringBuilder();
            if (theRTF.Length > 0)
            {
                theSB.Append(converter.HrsConvertBuffer(theRTF, 2));
                // Opening and closing fragments are both replaced so tags stay paired, e.g. "<div
                // class=x>a</div>" becomes "<p class=x>a</p>".
                theSB.Replace("<div", "<p");
                theSB.Replace("/div>", "/p>");
            }
            return theSB.ToString();
        }

        private CalvoTia.HR.Hrn converter;
    }

}
