// Stand-in for CalvoTia.TE.Tern, the rich-text editor control and RTF engine of the CalvoTia TE library
// (outside code, not to be had; no served package does its work). A Windows Forms RichTextBox underneath
// does the editing and the RTF reading and writing; a .docx is read as its paragraphs' text. Only the
// members that 018 (Drn), 024 (AYTTern), 032's two files and 033's word expander call are here. Pictures, tables, lists,
// fields, pagination, toolbars, a status bar and print preview are not rebuilt: the flags and calls that
// ask for them are kept and change nothing. The licence key it is given is kept; it checks none.
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace CalvoTia.TE
{
    /// <summary>Editor notice: ActionType is one of the Tern.ACTION_ values, ActionId its detail.</summary>
    public delegate void EventAction(object Sender, int ActionType, int ActionId);

    /// <summary>Raised after the editor has painted its text.</summary>
    public delegate void EventPostPaint(object Sender, Graphics gr);

    public class Tern : Control
    {
        public const double twipsPerMM = 1440 / 25.4;

        // Output formats of TerSetOutputFormat: plain text (CR LF line ends) and RTF. Any other
        // format is written as RTF, the one rich format this stand-in has.
        public const int SAVE_TEXT = 0;
        public const int SAVE_RTF = 2;

        // Commands of TerCommand that the stand-in carries out.
        public const int ID_SELECT_ALL = 625;
        public const int ID_CUT = 628;
        public const int ID_COPY = 629;
        public const int ID_PASTE = 630;
        public const int ID_UNDO = 638;

        // Parameters of TerGetParam.
        public const int TP_CUR_LINE = 20;
        public const int TP_CUR_COL = 21;

        // ActionType values of the Action event.
        public const int ACTION_COMMAND = 1;     // ActionId: the command carried out
        public const int ACTION_VSCROLL = 2;
        public const int ACTION_HSCROLL = 3;
        public const int ACTION_KEY = 4;         // ActionId: the character typed
        public const int ACTION_TEXT_CHANGED = 5;

        private static string LicenseKey = "";

        private readonly EditBox box = new EditBox();
        private int OutputFormat = SAVE_RTF;
        private int Flags, Flags2, Flags4, Flags5, Flags6;
        private string WebFolder = "";
        private int DefTabWidth, MargLeft, MargRight, MargTop, MargBot;
        private bool MarginSet;
        private PaperKind PprKind = PaperKind.Letter;
        private int PaperWidth, PaperHeight;
        private bool PaperIsPortrait = true;
        private bool vertScrollBar = true, horzScrollBar, wordWrap = true;
        private int command;

        /// <summary>True when the editor works as a converter in a server folder (see TerSetWebFolder).</summary>
        public bool InServer;

        /// <summary>False when the editor is used as a converter only, without showing a window.</summary>
        public bool UseWindow { get; set; } = true;

        public bool ShowStatusBar { get; set; }

        // View and add-on settings of the designer (033's FormEditDictionary): kept; the stand-in
        // shows one plain editing view without rulers or toolbar and spell-checks nothing.
        public bool PageMode { get; set; }
        public bool PrintViewMode { get; set; }
        public bool FittedView { get; set; }
        public bool InWebPage { get; set; }
        public bool ShowRuler { get; set; }
        public bool ShowVertRuler { get; set; }
        public bool ShowToolBar { get; set; }
        public bool DoClassCleanup { get; set; }
        public string DictPath { get; set; } = "";
        public string HtmlAddOnKey { get; set; } = "";
        public string SpellTimeKey { get; set; } = "";
        public object DocX { get; set; }

        // Print preview pieces (032's PvTlbControl and SpoolPrintController).
        internal int TotalPreviewPages = 1;
        internal string[] MsgString = new string[214];
        internal TernPrint prt;

        public event EventAction Action;
        public event EventPostPaint PostPaint;

        public Tern()
        {
            MsgString[212] = "Two Pages";
            MsgString[213] = "One Page";
            prt = new TernPrint(this);

            box.Owner = this;
            box.Dock = DockStyle.Fill;
            box.BorderStyle = BorderStyle.None;
            box.HideSelection = false;
            Controls.Add(box);
            UpdateScrollBars();

            // The real editor is one window: what the box underneath receives is the control's own.
            box.KeyPress += (s, e) => { OnKeyPress(e); RaiseAction(ACTION_KEY, e.KeyChar); };
            box.KeyDown += (s, e) => OnKeyDown(e);
            box.KeyUp += (s, e) => OnKeyUp(e);
            box.MouseDown += (s, e) => OnMouseDown(e);
            box.MouseUp += (s, e) => OnMouseUp(e);
            box.MouseWheel += (s, e) => OnMouseWheel(e);
            box.GotFocus += (s, e) => OnGotFocus(e);
            box.TextChanged += (s, e) => RaiseAction(ACTION_TEXT_CHANGED, 0);
            box.VScroll += (s, e) => RaiseAction(ACTION_VSCROLL, 0);
            box.HScroll += (s, e) => RaiseAction(ACTION_HSCROLL, 0);
        }

        public static bool TerSetLicenseKey(string key)
        {
            LicenseKey = key ?? "";
            return true;
        }

        // Line breaks are kept as one character ("\n"), as the editor counts positions.
        public override string Text
        {
            get { return box.Text; }
            set { box.Text = value == null ? "" : value.Replace("\r\n", "\n"); }
        }

        /// <summary>The document in the current output format (TerSetOutputFormat); set: RTF or text read in.</summary>
        public string Data
        {
            get { return GetTerBuffer(); }
            set { SetTerBuffer(value, ""); }
        }

        /// <summary>The licence key (as TerSetLicenseKey).</summary>
        public string TernKey
        {
            get { return LicenseKey; }
            set { TerSetLicenseKey(value); }
        }

        /// <summary>True: the output format is RTF; false: plain text.</summary>
        public bool RTFOutput
        {
            get { return OutputFormat != SAVE_TEXT; }
            set { OutputFormat = value ? SAVE_RTF : SAVE_TEXT; }
        }

        /// <summary>Setting a command (TerCommand's ID_ values) carries it out; 0 does nothing.</summary>
        public int Command
        {
            get { return command; }
            set
            {
                command = value;
                if (value != 0)
                    TerCommand(value);
            }
        }

        /// <summary>Lines wrap at the window's edge (never with a horizontal scroll bar).</summary>
        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; UpdateScrollBars(); }
        }

        public bool ReadOnlyMode
        {
            get { return box.ReadOnly; }
            set { box.ReadOnly = value; }
        }

        public bool VertScrollBar
        {
            get { return vertScrollBar; }
            set { vertScrollBar = value; UpdateScrollBars(); }
        }

        public bool HorzScrollBar
        {
            get { return horzScrollBar; }
            set { horzScrollBar = value; UpdateScrollBars(); }
        }

        /// <summary>A white margin around the text.</summary>
        public bool BorderMargin
        {
            get { return Padding != Padding.Empty; }
            set { Padding = value ? new Padding(8) : Padding.Empty; }
        }

        private void UpdateScrollBars()
        {
            box.ScrollBars = vertScrollBar
                ? (horzScrollBar ? RichTextBoxScrollBars.Both : RichTextBoxScrollBars.Vertical)
                : (horzScrollBar ? RichTextBoxScrollBars.Horizontal : RichTextBoxScrollBars.None);
            box.WordWrap = wordWrap && !horzScrollBar;
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            box.ContextMenuStrip = ContextMenuStrip;
            base.OnContextMenuStripChanged(e);
        }

        private void RaiseAction(int type, int id)
        {
            if (Action != null)
                Action(this, type, id);
        }

        internal void RaisePostPaint(Graphics gr)
        {
            if (PostPaint != null)
                PostPaint(this, gr);
        }

        #region Flags and page setup

        public int TerSetFlags(bool set, int flags) { return SetFlag(ref Flags, set, flags); }
        public int TerSetFlags2(bool set, int flags) { return SetFlag(ref Flags2, set, flags); }
        public int TerSetFlags4(bool set, int flags) { return SetFlag(ref Flags4, set, flags); }
        public int TerSetFlags5(bool set, int flags) { return SetFlag(ref Flags5, set, flags); }
        public int TerSetFlags6(bool set, int flags) { return SetFlag(ref Flags6, set, flags); }

        private static int SetFlag(ref int field, bool set, int flags)
        {
            field = set ? field | flags : field & ~flags;
            return field;
        }

        /// <summary>Folder where a server conversion puts its files.</summary>
        public bool TerSetWebFolder(string folder)
        {
            WebFolder = folder ?? "";
            return true;
        }

        /// <summary>Default tab width, in twips.</summary>
        public bool TerSetDefTabWidth(int twips, bool repaint)
        {
            DefTabWidth = twips;
            return true;
        }

        /// <summary>Font (size in points, style a FontStyle) of text that brings none of its own.</summary>
        public bool SetTerDefaultFont(string name, int size, int style, Color color, bool repaint)
        {
            box.Font = new Font(name, size, (FontStyle)style, GraphicsUnit.Point);
            box.ForeColor = color;
            return true;
        }

        /// <summary>Page margins, in twips.</summary>
        public bool TerSetMargin(int left, int right, int top, int bottom, bool repaint)
        {
            MargLeft = left;
            MargRight = right;
            MargTop = top;
            MargBot = bottom;
            MarginSet = true;
            return true;
        }

        /// <summary>Paper of a section (-1: all; the stand-in has one), width and height in twips.</summary>
        public bool TerSetSectPageSize(int sect, PaperKind kind, int width, int height, bool repaint)
        {
            PprKind = kind;
            PaperWidth = width;
            PaperHeight = height;
            return true;
        }

        public bool TerSetSectOrient(bool portrait, bool repaint)
        {
            PaperIsPortrait = portrait;
            return true;
        }

        /// <summary>Fits tables to the page; the stand-in reads no tables.</summary>
        public bool TerAdjustHtmlTable()
        {
            return true;
        }

        /// <summary>Lays out pages; the stand-in does not paginate.</summary>
        public bool TerRepaginate(bool repaint)
        {
            return true;
        }

        /// <summary>Rebuilds the toolbar; the stand-in has none.</summary>
        public bool TerRecreateToolbar(bool show)
        {
            return true;
        }

        #endregion

        #region Reading and writing

        public bool TerSetOutputFormat(int format)
        {
            OutputFormat = format;
            return true;
        }

        /// <summary>Reads a .docx (its paragraphs' text), an RTF or a text file.</summary>
        public bool ReadTerFile(string file)
        {
            try
            {
                return SetTerBuffer(File.ReadAllBytes(file), file);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public bool SetTerBuffer(byte[] data, string name)
        {
            try
            {
                if (data.Length > 1 && data[0] == 'P' && data[1] == 'K')
                    box.Text = ReadDocx(data);
                else
                    return SetTerBuffer(Encoding.Default.GetString(data), name);
                return true;
            }
            catch (Exception ex) when (ex is InvalidDataException || ex is XmlException || ex is ArgumentException)
            {
                return false;
            }
        }

        /// <summary>Reads a document held in a string: RTF, or else plain text.</summary>
        public bool SetTerBuffer(string data, string name)
        {
            try
            {
                if (data != null && data.StartsWith("{\\rtf"))
                    box.Rtf = data;
                else
                    box.Text = data == null ? "" : data.Replace("\r\n", "\n");
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        private static string ReadDocx(byte[] data)
        {
            const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = zip.GetEntry("word/document.xml");
                if (entry == null)
                    throw new InvalidDataException("No word/document.xml in the package");

                XmlDocument doc = new XmlDocument();
                using (Stream s = entry.Open())
                    doc.Load(s);

                StringBuilder text = new StringBuilder();
                foreach (XmlElement para in doc.GetElementsByTagName("p", W))
                {
                    if (text.Length > 0)
                        text.Append('\n');
                    foreach (XmlElement el in para.GetElementsByTagName("*"))
                    {
                        if (el.NamespaceURI != W)
                            continue;
                        if (el.LocalName == "t")
                            text.Append(el.InnerText);
                        else if (el.LocalName == "tab")
                            text.Append('\t');
                        else if (el.LocalName == "br" || el.LocalName == "cr")
                            text.Append('\n');
                    }
                }
                return text.ToString();
            }
        }

        public bool SaveTerFile(string file)
        {
            try
            {
                File.WriteAllText(file, GetTerBuffer());
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>The document in the current output format.</summary>
        public string GetTerBuffer()
        {
            if (OutputFormat == SAVE_TEXT)
                return box.Text.Replace("\n", "\r\n");

            // The page setup goes in among the document properties, ahead of the first paragraph.
            StringBuilder doc = new StringBuilder();
            if (PaperWidth > 0 && PaperHeight > 0)
            {
                bool wide = PaperWidth > PaperHeight;
                int w = wide == PaperIsPortrait ? PaperHeight : PaperWidth;
                int h = wide == PaperIsPortrait ? PaperWidth : PaperHeight;
                doc.Append("\\paperw").Append(w).Append("\\paperh").Append(h);
            }
            if (MarginSet)
                doc.Append("\\margl").Append(MargLeft).Append("\\margr").Append(MargRight)
                   .Append("\\margt").Append(MargTop).Append("\\margb").Append(MargBot);
            if (!PaperIsPortrait)
                doc.Append("\\landscape");
            if (DefTabWidth > 0)
                doc.Append("\\deftab").Append(DefTabWidth);

            string rtf = box.Rtf;
            int at = rtf.IndexOf("\\pard", StringComparison.Ordinal);
            if (at < 0)
                at = rtf.LastIndexOf('}');
            return rtf.Insert(at, doc.Append(' ').ToString());
        }

        #endregion

        #region Editing

        public bool TerCommand(int command)
        {
            switch (command)
            {
                case ID_SELECT_ALL: box.SelectAll(); break;
                case ID_CUT: box.Cut(); break;
                case ID_COPY: box.Copy(); break;
                case ID_PASTE: box.Paste(); break;
                case ID_UNDO: box.Undo(); break;
                default: return false;   // a command of the real editor that the stand-in lacks
            }
            RaiseAction(ACTION_COMMAND, command);
            return true;
        }

        public bool DeselectTerText(bool repaint)
        {
            box.SelectionLength = 0;
            return true;
        }

        /// <summary>
        /// Finds text from an absolute position on (the end position and the search options of the real
        /// editor are taken as they come), selects it and scrolls it into view. Empty text finds the
        /// position itself. Returns the position found, or -1.
        /// </summary>
        public int TerSearchReplace2(string search, string replace, int flags, int start, int end)
        {
            int at = string.IsNullOrEmpty(search) ? start : box.Find(search, start, RichTextBoxFinds.None);
            if (at < 0)
                return -1;
            box.Select(at, string.IsNullOrEmpty(search) ? box.SelectionLength : search.Length);
            box.ScrollToCaret();
            return at;
        }

        public string TerGetTextSel()
        {
            return box.SelectedText;
        }

        public bool TerDeleteBlock(bool repaint)
        {
            if (box.SelectionLength == 0)
                return false;
            box.SelectedText = "";
            return true;
        }

        public bool InsertTerText(string text, bool repaint)
        {
            box.SelectedText = text.Replace("\r\n", "\n");
            return true;
        }

        public bool SelectTerText(int line1, int col1, int line2, int col2, bool repaint)
        {
            int start = TerRowColToAbs(line1, col1);
            box.Select(start, TerRowColToAbs(line2, col2) - start);
            return true;
        }

        public bool TerAbsToRowCol(int abs, out int line, out int col)
        {
            line = box.GetLineFromCharIndex(abs);
            col = abs - box.GetFirstCharIndexFromLine(line);
            return true;
        }

        public int TerRowColToAbs(int line, int col)
        {
            return box.GetFirstCharIndexFromLine(line) + col;
        }

        public int TerGetParam(int param)
        {
            int line, col;
            TerAbsToRowCol(box.SelectionStart, out line, out col);
            if (param == TP_CUR_LINE)
                return line;
            if (param == TP_CUR_COL)
                return col;
            throw new ArgumentOutOfRangeException("param", param, "Not a parameter of this stand-in");
        }

        /// <summary>The text position at a point of the control's client area.</summary>
        public bool TerPixToTextPos(int type, int x, int y, out int line, ref int col)
        {
            return TerAbsToRowCol(box.GetCharIndexFromPosition(new Point(x - box.Left, y - box.Top)), out line, out col);
        }

        /// <summary>The point of the control's client area where a text position (line and column, or
        /// an absolute position in line when col is -1) is drawn.</summary>
        public bool TerTextPosToPix(int type, int line, int col, out int x, out int y)
        {
            Point p = box.GetPositionFromCharIndex(col < 0 ? line : TerRowColToAbs(line, col));
            x = p.X + box.Left;
            y = p.Y + box.Top;
            return true;
        }

        /// <summary>Height in pixels of a line on the screen.</summary>
        public int TerScrLineHeight(int line)
        {
            int next = box.GetFirstCharIndexFromLine(line + 1);
            if (next < 0)
                return box.Font.Height;
            return box.GetPositionFromCharIndex(next).Y
                - box.GetPositionFromCharIndex(box.GetFirstCharIndexFromLine(line)).Y;
        }

        #endregion

        /// <summary>The RichTextBox underneath, which tells its owner when it has painted.</summary>
        private class EditBox : RichTextBox
        {
            internal Tern Owner;

            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);
                if (m.Msg == 0x000F && Owner != null) // WM_PAINT
                {
                    using (Graphics gr = CreateGraphics())
                        Owner.RaisePostPaint(gr);
                }
            }
        }
    }

    /// <summary>Print object of the editor; the stand-in only switches the number of preview pages.</summary>
    internal class TernPrint
    {
        private readonly Tern tern;

        internal TernPrint(Tern tern)
        {
            this.tern = tern;
        }

        internal void PvTlbPvPagesClick(object sender, EventArgs e)
        {
            tern.TotalPreviewPages = tern.TotalPreviewPages == 1 ? 2 : 1;
            ((Button)sender).Text = tern.TotalPreviewPages == 1 ? tern.MsgString[213] : tern.MsgString[212];
        }
    }

    /// <summary>State of a print job spooled over several passes.</summary>
    internal static class tc
    {
        internal static bool SpoolJobStarted;
        internal static bool SpoolJobEnded;
    }
}
