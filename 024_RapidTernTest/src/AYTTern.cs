/*
 * Wraps the Tern rich-text editor so that the Keyoti RapidSpell as-you-type checker can drive it
 * like a plain text box. The constructor builds a right-click edit menu, configures the editor and
 * subscribes to its Action, PostPaint and Paint events. The Action handler turns numeric editor
 * notifications into scroll, format-change and text-changed events. The interface members turn
 * RapidSpell's character offsets into the editor's row/column positions and back through
 * TerAbsToRowCol and TerRowColToAbs. GetTBU hands the checker a CustomTextBoxUtilityAdapter and
 * creates a new one once the previous adapter reports IsFinished.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CalvoTia.TE;
using CalvoTia.HT;

namespace RapidTernTest
{
    /// <summary>
    /// Implements both RapidSpell interfaces on top of Tern, explicitly where a member would clash
    /// with or merely forward to an inherited Control member.
    /// </summary>
    public class AYTTern : Tern, Keyoti.RapidSpell.ISpellCheckableTextComponent,
        Keyoti.RapidSpell.IAYTTextBox 
    {
        private ContextMenuStrip _cmsPopupMenu;
        /// <summary>
        /// Cached adapter returned by GetTBU; null until the first call, and replaced whenever the
        /// cached one reports IsFinished.
        /// </summary>
        private CustomTextBoxUtilityAdapter tbu;
        private ToolStripMenuItem _tsmiCopy;
        private ToolStripMenuItem _tsmiPaste;
        private ToolStripMenuItem _tsmiCut;
        private ToolStripMenuItem _tsmiSelectAll;
        private ToolStripMenuItem _tsmiUndo;
        private ToolStripMenuItem _tsmiDelete;
        private ToolStripSeparator _tssFirstSeparator;
        private ToolStripSeparator _tssSecondSeparator;
        private Htn _HtmlObject;
        private bool _blHtmlEdit = false;

        public ContextMenuStrip cmsPopupMenu
        {
            get { return _cmsPopupMenu; }
            set { _cmsPopupMenu = value; }
        }
        public Htn HtmlObject
        {
            get { return _HtmlObject; }
            set { _HtmlObject = value; }
        }
        /// <summary>
        /// Discards the current Htn and binds a new one to this control, the same way the
        /// constructor does.
        /// </summary>
        public void setHtmlObject()
        {
            _HtmlObject = new Htn(this);
        }

        /// <summary>
        /// The menu items are added in display order, so their order in Items is Undo, separator,
        /// Cut, Copy, Paste, Delete, separator, Select All.
        /// </summary>
        public AYTTern()
        {
            _HtmlObject = new Htn(this);
            _cmsPopupMenu = new ContextMenuStrip();
            // Enabling is recomputed on every Opening rather than once, so the menu follows later
            // changes to ReadOnlyMode.
            _cmsPopupMenu.Opening += new System.ComponentModel.CancelEventHandler(_cmsPopupMenu_Opening);

            _tsmiUndo = new ToolStripMenuItem();
            _tsmiUndo.Text = "Undo";
            _tsmiUndo.Click += new EventHandler(_tsmiUndo_Click);
            _cmsPopupMenu.Items.Add(_tsmiUndo);

            _tssFirstSeparator = new ToolStripSeparator();
            _cmsPopupMenu.Items.Add(_tssFirstSeparator);

            _tsmiCut = new ToolStripMenuItem();
            _tsmiCut.Text = "Cut";
            _tsmiCut.Click += new EventHandler(_tsmiCut_Click);
            _cmsPopupMenu.Items.Add(_tsmiCut);

            _tsmiCopy = new ToolStripMenuItem();
            _tsmiCopy.Text = "Copy";
            _tsmiCopy.Click += new EventHandler(_tsmiCopy_Click);
            _cmsPopupMenu.Items.Add(_tsmiCopy);

            _tsmiPaste = new ToolStripMenuItem();
            _tsmiPaste.Text = "Paste";
            _tsmiPaste.Click += new EventHandler(_tsmiPaste_Click);
            _cmsPopupMenu.Items.Add(_tsmiPaste);

            _tsmiDelete = new ToolStripMenuItem();
            _tsmiDelete.Text = "Delete";
            _tsmiDelete.Click += new EventHandler(_tsmiDelete_Click);
            _cmsPopupMenu.Items.Add(_tsmiDelete);

            _tssSecondSeparator = new ToolStripSeparator();
            _cmsPopupMenu.Items.Add(_tssSecondSeparator);

            _tsmiSelectAll = new ToolStripMenuItem();
            _tsmiSelectAll.Text = "Select All";
            _tsmiSelectAll.Click += new EventHandler(_tsmiSelectAll_Click);
            _cmsPopupMenu.Items.Add(_tsmiSelectAll);

            // Attaching the strip here makes it the control's standard right-click menu;
            // ContextMenuStripDefault still returns null.
            this.ContextMenuStrip = _cmsPopupMenu;
            VertScrollBar = true;
            HorzScrollBar = true;
            BorderMargin = false;
            TerCommand(739);
            TerSetFlags4(true, 8192);
            TerRecreateToolbar(false);
            ShowStatusBar = false;
            // All three subscriptions feed the forwarding events declared in the IAYTTextBox
            // region, which stay null until a caller adds handlers.
            Action += new EventAction(AdvancedTxTextControl_Action);
            PostPaint += new EventPostPaint(AdvancedTxTextControl_PostPaint);
            Paint += new PaintEventHandler(AdvancedTxTextControl_Paint);
        }

        #region ScrollEvents
        /// <summary>
        /// Raises ControlPaint after the editor's own painting; Paint raises it as well, so
        /// subscribers can be called from either path.
        /// </summary>
        void AdvancedTxTextControl_PostPaint(object Sender, System.Drawing.Graphics gr)
        {
            if (m_ControlPaint != null)
                m_ControlPaint(Sender, new EventArgs());

        }

        /// <summary>
        /// Routes editor notifications by ActionType and ActionId. The first chain is exclusive:
        /// for example, ActionType 3 with no HScrolled subscriber raises nothing and does not fall
        /// through to the other branches. The checks on types 4 to 10 and 14 that follow run
        /// independently of that chain.
        /// </summary>
        void AdvancedTxTextControl_Action(object Sender, int ActionType, int ActionId)
        {
            EventArgs e = new EventArgs();
            // Each branch tests for a subscriber first, because raising a null delegate would
            // throw.
            if (ActionType == 3 && m_HScrolled != null)
            {
                m_HScrolled(Sender, e);
            }
            else if (ActionType == 2 && m_VScrolled != null)
            {
                m_VScrolled(Sender, e);
            }
            else if (ActionType == 15 && m_FormatChanged != null)
            {
                // Writes to the console whenever this branch fires, in addition to raising
                // FormatChanged.
                Console.WriteLine("Format Change : " + ActionType);
                m_FormatChanged(Sender, e);
            }
            else if (ActionType == 1)
            {
                // Ids 602 and 603 count as vertical scrolls, and ids 606, 607, 636 and 763 raise
                // TextChanged through OnTextChanged; 604, 605 and any other id do nothing.
                switch (ActionId)
                {
                    case 602:
                        // The break below runs whether or not the if matched, because the if
                        // without braces covers only the handler call.
                        if (m_VScrolled != null)
                            m_VScrolled(Sender, e);
                            break;
                    case 603:
                        if (m_VScrolled != null)
                            m_VScrolled(Sender, e);
                        break;
                    case 606:
                        OnTextChanged(e);
                        break;
                    case 607:
                        OnTextChanged(e);
                        break;
                    case 636:
                        OnTextChanged(e);
                        break;
                    case 763:
                        Console.WriteLine("ID_RETURN");
                        OnTextChanged(e);
                        break;
                    case 604:
                        break;
                    case 605:
                        break;

                }

            }

            // This check is separate from the chain above, so a type 4 notification with id 32
            // raises TextChanged.
            if (ActionType == 4)
            {
                if (ActionId == 32)
                    OnTextChanged(e);

            }

            // Any of these seven action types raises TextChanged with EventArgs.Empty, without
            // looking at ActionId.
            if (ActionType == 5 || ActionType == 7 || ActionType == 9 || ActionType == 14
                || ActionType == 6 || ActionType == 8 || ActionType==10)
            {
                OnTextChanged(System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs on the normal WinForms Paint event and forwards it to ControlPaint subscribers with
        /// empty event arguments.
        /// </summary>
        void AdvancedTxTextControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (m_ControlPaint != null)
                m_ControlPaint(sender, new EventArgs());
        }
        #endregion
        #region Menu
        /// <summary>
        /// Each menu handler passes a numeric command code to the editor through TerCommand.
        /// </summary>
        void _tsmiUndo_Click(object sender, EventArgs e)
        {
            TerCommand(638);
        }

        void _tsmiCut_Click(object sender, EventArgs e)
        {
            TerCommand(628);
        }

        void _tsmiCopy_Click(object sender, EventArgs e)
        {
            TerCommand(629);
        }

        /// <summary>
        /// Every item is first re-enabled, then Delete, Cut, Paste and Undo are disabled in
        /// read-only mode; Copy and Select All stay enabled in both modes.
        /// </summary>
        void _cmsPopupMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            _tsmiDelete.Enabled = true;
            _tsmiCut.Enabled = true;
            _tsmiPaste.Enabled = true;
            _tsmiUndo.Enabled = true;
            if (ReadOnlyMode)
            {
                _tsmiDelete.Enabled = false;
                _tsmiCut.Enabled = false;
                _tsmiPaste.Enabled = false;
                _tsmiUndo.Enabled = false;
            }
        }

        void _tsmiSelectAll_Click(object sender, EventArgs e)
        {
            TerCommand(625);
        }

        /// <summary>
        /// Sends the same command code as the Cut item, then empties the system clipboard, so after
        /// Delete the clipboard holds nothing.
        /// </summary>
        void _tsmiDelete_Click(object sender, EventArgs e)
        {
            TerCommand(628);
            Clipboard.Clear();
        }
        void _tsmiPaste_Click(object sender, EventArgs e)
        {
            TerCommand(630);
        }
        #endregion

        #region IAYTTextBox Members

        /// <summary>
        /// Backing field for HideSelection; no other member in this class reads it.
        /// </summary>
        private bool bHideSelection;
        /// <summary>
        /// Delegate fields behind the custom events below. They are updated atomically by those
        /// accessors and read by the paint and action handlers.
        /// </summary>
        private EventHandler m_VScrolled;
        private EventHandler m_VScrollEnd;
        private EventHandler m_HScrolled;
        private EventHandler m_ControlPaint;
        private EventHandler m_FormatChanged;
        private EventHandler m_ScrollCaret;

        /// <summary>
        /// Reads the content through Data under output format 0, then switches back to format 3
        /// before returning. Carriage returns are removed, so "ab\r\ncd" becomes "ab\ncd" and all
        /// offsets count one character per line break.
        /// </summary>
        public override string Text
        {
            get
            {
                TerSetOutputFormat(0);
                string t = base.Data.Replace("\r", "");
                TerSetOutputFormat(3);
                t = t == null ? string.Empty : t;
                return t;
            }
            // Writing goes straight to base.Text, without the output-format switching the getter
            // performs.
            set
            {
                base.Text = value;
            }
        }

        public bool HideSelection
        {
            get 
            {
                return bHideSelection;
            }
            // Every assignment, true or false, stores the flag and calls DeselectTerText(true).
            set 
            {
                bHideSelection = value;
                DeselectTerText(true);
            }
        }

        /// <summary>
        /// Read-only view of ReadOnlyMode; the interface gets no setter here.
        /// </summary>
        public bool ReadOnly
        {
            get { return ReadOnlyMode; }
        }

        /// <summary>
        /// Passes the selected text, an empty string, mode 3 and the current SelectionStart to
        /// TerSearchReplace2.
        /// </summary>
        public void ScrollToCaret()
        {
            TerSearchReplace2(TerGetTextSel(), "", 3, SelectionStart, 0);
        }

        public string SelectedText
        {
            get
            {
                return  this.TerGetTextSel();
            }
            // Deletes the current block before inserting, so the new text replaces the selection
            // instead of being added beside it.
            set
            {
                this.TerDeleteBlock(false);
                this.InsertTerText(value, true);
            }
        }

        public int SelectionLength
        {
            // Length of the selected text string, or 0 when the editor returns null. TerGetTextSel
            // is called twice, once for the test and once for the length.
            get
            {
                return (TerGetTextSel() != null) ? TerGetTextSel().Length : 0;
            }
            // Keeps the current start and moves the end to start plus value. For example, start 10
            // and value 5 select absolute offsets 10 to 15. Both ends are turned into row/column
            // pairs before SelectTerText is called.
            set
            {
                int RowStart;
                int ColStart;
                int RowEnd;
                int ColEnd;

                // The start is read before selecting, because SelectTerText changes the position
                // that SelectionStart reports.
                int stored_selectionStart = SelectionStart;
                int selectionEnd = SelectionStart + value;

                TerAbsToRowCol(selectionEnd, out RowEnd, out ColEnd);
                TerAbsToRowCol(stored_selectionStart, out RowStart, out ColStart);

                SelectTerText(RowStart, ColStart, RowEnd, ColEnd, true);
            }
        }

        public int SelectionStart
        {
            // Reads editor parameters 20 and 21 as a row and column, then turns them into an
            // absolute character offset.
            get
            {
                int curLine = this.TerGetParam(20);
                int curChar = this.TerGetParam(21);
                int index = TerRowColToAbs(curLine, curChar);
                return index;
            }
            // Start and end are the same offset, so this places an empty selection at value. For
            // example, 42 selects from 42 to 42.
            set
            {
                int RowStart;
                int ColStart;
                int RowEnd;
                int ColEnd;

                int selectionStart = value;
                int selectionEnd = value;

                TerAbsToRowCol(selectionEnd, out RowEnd, out ColEnd);
                TerAbsToRowCol(selectionStart, out RowStart, out ColStart);

                SelectTerText(RowStart, ColStart, RowEnd, ColEnd, true);
            }
        }

        /// <summary>
        /// Each custom event uses a lock-free retry loop: it reads the field, builds the combined
        /// or reduced delegate, and stores it only if the field still holds what was read, retrying
        /// when another thread changed it in between.
        /// </summary>
        public event EventHandler VScrolled
        {
            add
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_VScrolled;
                    value2 = (EventHandler)Delegate.Combine(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_VScrolled, value2, origState) != origState);
            }
            remove
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_VScrolled;
                    value2 = (EventHandler)Delegate.Remove(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_VScrolled, value2, origState) != origState);
            }
        }

        public event EventHandler VScrollEnd
        {
            add
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_VScrollEnd;
                    value2 = (EventHandler)Delegate.Combine(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_VScrollEnd, value2, origState) != origState);
            }
            remove
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_VScrollEnd;
                    value2 = (EventHandler)Delegate.Remove(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_VScrollEnd, value2, origState) != origState);
            }
        }

        public event EventHandler HScrolled
        {
            add
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_HScrolled;
                    value2 = (EventHandler)Delegate.Combine(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_HScrolled, value2, origState) != origState);
            }
            remove
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_HScrolled;
                    value2 = (EventHandler)Delegate.Remove(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_HScrolled, value2, origState) != origState);
            }
        }

        public event EventHandler ControlPaint
        {
            add
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_ControlPaint;
                    value2 = (EventHandler)Delegate.Combine(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_ControlPaint, value2, origState) != origState);
            }
            remove
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_ControlPaint;
                    value2 = (EventHandler)Delegate.Remove(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_ControlPaint, value2, origState) != origState);
            }
        }

        public event EventHandler FormatChanged
        {
            add
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_FormatChanged;
                    value2 = (EventHandler)Delegate.Combine(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_FormatChanged, value2, origState) != origState);
            }
            remove
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_FormatChanged;
                    value2 = (EventHandler)Delegate.Remove(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_FormatChanged, value2, origState) != origState);
            }
        }

        public event EventHandler ScrollCaret
        {
            add
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_ScrollCaret;
                    value2 = (EventHandler)Delegate.Combine(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_ScrollCaret, value2, origState) != origState);
            }
            remove
            {
                EventHandler origState;
                EventHandler value2;
                do
                {
                    origState = this.m_ScrollCaret;
                    value2 = (EventHandler)Delegate.Remove(origState, value);
                }
                while (System.Threading.Interlocked.CompareExchange(ref this.m_ScrollCaret, value2, origState) != origState);
            }
        }

        /// <summary>
        /// Returns only the row half of the row/column pair that TerAbsToRowCol produces for the
        /// offset.
        /// </summary>
        public int GetLineFromCharIndex(int intCharIndex) {
            int row;
            int col;
            TerAbsToRowCol(intCharIndex, out row, out col);
            return row;    
        }

        /// <summary>
        /// Column starts at -1 and goes in by reference; whatever TerPixToTextPos leaves there is
        /// combined with the row and converted to an absolute offset.
        /// </summary>
        public int GetCharIndexFromPos(System.Drawing.Point pontXY) {
            int row;
            int col = -1;
            TerPixToTextPos(1, pontXY.X, pontXY.Y, out row, ref col);
            return TerRowColToAbs(row, col);
        }
        /// <summary>
        /// Passes mode 1, the absolute index and -1 to TerTextPosToPix and packs the returned x and
        /// y into a Point.
        /// </summary>
        public System.Drawing.Point GetPosFromCharIndex(int intCharIndex)
        {
            int x, y;
            TerTextPosToPix(1, intCharIndex, -1, out x, out y);
            return new System.Drawing.Point(x, y);
        }

        /// <summary>
        /// Always reports 0, whatever the scroll position.
        /// </summary>
        public int GetFirstVisibleCharIndex()
        {
            return 0;
        }

        /// <summary>
        /// Creates the adapter lazily. A finished adapter is replaced rather than reused, so
        /// repeated calls return the same instance until it reports IsFinished.
        /// </summary>
        public Keyoti.RapidSpell.TextBoxUtilityAdapter GetTBU()
        {
            if (tbu == null || tbu.IsFinished ==true)
                tbu = new CustomTextBoxUtilityAdapter(this); 
            return tbu;
        }

        /// <summary>
        /// Gives direct access to the cached adapter without GetTBU's creation check, so it can
        /// return null or a finished adapter.
        /// </summary>
        public CustomTextBoxUtilityAdapter _tbu
        {
            get { return tbu; }
            set { tbu = value; }
        }

        /// <summary>
        /// This and the two members below always return null, whatever ContextMenuStrip is
        /// currently set.
        /// </summary>
        public ContextMenuStrip ContextMenuStripDefault
        {
            get { return null; }
        }

        public ContextMenu ContextMenuDefault
        {
            get { return null; }
        }

        public ContextMenu DefaultContextMenu
        {
            get { return null; }
        }

        /// <summary>
        /// Built from the Text getter, so it excludes carriage returns and goes through the
        /// output-format switch on every read.
        /// </summary>
        public int TextLength
        {
            get { return this.Text.Length; }
        }

        /// <summary>
        /// Uses the screen height of the line that holds the index, found through
        /// GetLineFromCharIndex, as the baseline offset.
        /// </summary>
        public int GetBaselineOffsetAtCharIndex(int intCharIndex)
        {
            return this.TerScrLineHeight(GetLineFromCharIndex(intCharIndex));
        }

        #endregion

        #region ISpellCheckableTextComponent Members

        /// <summary>
        /// The explicit members from here on forward to the inherited Control member of the same
        /// name, so RapidSpell sees the normal WinForms state.
        /// </summary>
        bool Keyoti.RapidSpell.ISpellCheckableTextComponent.Enabled
        {
            get { return base.Enabled; }
        }

        /// <summary>
        /// Handlers attached through the interface go onto the control's own GotFocus event, so
        /// removing them through either route detaches the same subscription.
        /// </summary>
        event EventHandler Keyoti.RapidSpell.ISpellCheckableTextComponent.GotFocus
        {
            add
            {
                this.GotFocus += value;
            }
            remove
            {
                this.GotFocus -= value;
            }
        }

        /// <summary>
        /// Forwards to Control.BeginInvoke, which runs the delegate on the thread that owns the
        /// control's handle.
        /// </summary>
        IAsyncResult Keyoti.RapidSpell.IAYTTextBox.BeginInvoke(Delegate method)
        {
            return base.BeginInvoke(method);
        }

        void Keyoti.RapidSpell.IAYTTextBox.SuspendLayout()
        {
            base.SuspendLayout();
        }

        Control Keyoti.RapidSpell.IAYTTextBox.Parent
        {
            get { return base.Parent; }
        }

        bool Keyoti.RapidSpell.IAYTTextBox.Disposing
        {
            get { return base.Disposing; }
        }

        bool Keyoti.RapidSpell.IAYTTextBox.RecreatingHandle
        {
            get { return base.RecreatingHandle; }
        }

        bool Keyoti.RapidSpell.IAYTTextBox.Enabled
        {
            get { return base.Enabled; }
        }

        bool Keyoti.RapidSpell.IAYTTextBox.IsHandleCreated
        {
            get { return base.IsHandleCreated; }
        }

        /// <summary>
        /// Width, Height and ClientSize pass reads and writes through unchanged, so resizing
        /// through the interface resizes the control itself.
        /// </summary>
        int Keyoti.RapidSpell.IAYTTextBox.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        int Keyoti.RapidSpell.IAYTTextBox.Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        System.Drawing.Size Keyoti.RapidSpell.IAYTTextBox.ClientSize
        {
            get
            {
                return base.ClientSize;
            }
            set
            {
                base.ClientSize = value;
            }
        }

        bool Keyoti.RapidSpell.IAYTTextBox.IsDisposed
        {
            get { return base.IsDisposed; }
        }

        /// <summary>
        /// Like GotFocus, each input, focus and resize event below only relays subscriptions to the
        /// inherited event of the same name.
        /// </summary>
        event KeyPressEventHandler Keyoti.RapidSpell.IAYTTextBox.KeyPress
        {
            add
            {
                this.KeyPress += value;
            }
            remove
            {
                this.KeyPress -= value;
            }
        }

        /// <summary>
        /// RapidSpell's subscribers are attached to the same TextChanged event that OnTextChanged
        /// raises from the Action handler.
        /// </summary>
        event EventHandler Keyoti.RapidSpell.IAYTTextBox.TextChanged
        {
            add
            {
                this.TextChanged += value;
            }
            remove
            {
                this.TextChanged -= value;
            }
        }

        event KeyEventHandler Keyoti.RapidSpell.IAYTTextBox.KeyUp
        {
            add
            {
                this.KeyUp += value;
            }
            remove
            {
                this.KeyUp -= value;
            }
        }

        event KeyEventHandler Keyoti.RapidSpell.IAYTTextBox.KeyDown
        {
            add
            {
                this.KeyDown += value;
            }
            remove
            {
                this.KeyDown -= value;
            }
        }

        event MouseEventHandler Keyoti.RapidSpell.IAYTTextBox.MouseDown
        {
            add
            {
                this.MouseDown += value;
            }
            remove
            {
                this.MouseDown -= value;
            }
        }

        event EventHandler Keyoti.RapidSpell.IAYTTextBox.Enter
        {
            add
            {
                this.Enter += value;
            }
            remove
            {
                this.Enter -= value;
            }
        }

        event EventHandler Keyoti.RapidSpell.IAYTTextBox.Leave
        {
            add
            {
                this.Leave += value;
            }
            remove
            {
                this.Leave -= value;
            }
        }

        event MouseEventHandler Keyoti.RapidSpell.IAYTTextBox.MouseUp
        {
            add
            {
                this.MouseUp += value;
            }
            remove
            {
                this.MouseUp -= value;
            }
        }

        event MouseEventHandler Keyoti.RapidSpell.IAYTTextBox.MouseWheel
        {
            add
            {
                this.MouseWheel += value;
            }
            remove
            {
                this.MouseWheel -= value;
            }
        }

        event EventHandler Keyoti.RapidSpell.IAYTTextBox.Resize
        {
            add
            {
                this.Resize += value;
            }
            remove
            {
                this.Resize -= value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Adapter type that GetTBU creates for this control; it passes the control to the RapidSpell
    /// base class and adds no members of its own.
    /// </summary>
    public class CustomTextBoxUtilityAdapter : Keyoti.RapidSpell.TextBoxUtilityAdapter
    {
        public CustomTextBoxUtilityAdapter(AYTTern advText)
            : base(advText)
        {

        }

    }

  
}
