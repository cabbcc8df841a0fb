/*
 * Adapts the base editor control so that the Keyoti RapidSpell interfaces can drive it. The
 * constructor subscribes to the base key, mouse, focus, resize, text, paint and dispose events.
 * Each handler copies the event into a private delegate field, and subscribers reach those fields
 * through the explicit interface events. Selection and position members convert between absolute
 * character indices and the editor's row and column pairs. The base Action callback is turned into
 * VScrolled, HScrolled, FormatChanged and TextChanged notifications. The constructor also builds
 * an edit context menu whose items send numeric TerCommand codes to the editor.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Keyoti.RapidSpell;
namespace RapidTernTestVB.RapidTernTest
{
    public partial class AYTTern : CalvoTia.TE.Tern, Keyoti.RapidSpell.ISpellCheckableTextComponent, Keyoti.RapidSpell.IAYTTextBox
    {

        /// <summary>
        /// The setter only replaces the field. The ContextMenuStrip assignment and the Opening
        /// handler made in the constructor stay attached to the strip built there, and the menu
        /// item fields are not changed.
        /// </summary>
        public ContextMenuStrip cmsPopupMenu
        {
            get
            {
                return _cmsPopupMenu;
            }
            set
            {
                _cmsPopupMenu = value;
            }
        }

        /// <summary>
        /// The constructor creates an instance bound to this control, and setHtmlObject replaces it
        /// with a new one.
        /// </summary>
        public CalvoTia.HT.Htn HtmlObject
        {
            get
            {
                return _HtmlObject;
            }
            set
            {
                _HtmlObject = value;
            }
        }
        /// <summary>
        /// Subscribing through the RapidSpell interface adds the handler to Enter1Event, not to the
        /// control's own Enter event. BaseTextBoxMaskBox_Enter raises Enter1Event, and the
        /// constructor wires that method to base.Enter.
        /// </summary>
        event EventHandler Keyoti.RapidSpell.IAYTTextBox.Enter
        {
            add
            {
                Enter1Event += value;
            }
            remove
            {
                Enter1Event -= value;
            }
        }

        private void BaseTextBoxMaskBox_Enter(object sender, EventArgs e)
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invocation. The original sender
            // is passed through unchanged.
            var Enter1Event = this.Enter1Event;
            if (Enter1Event != null)
                Enter1Event(sender, e);
        }

        /// <summary>
        /// This member and the other `new` members below pass straight to the base member and add
        /// no behaviour of their own.
        /// </summary>
        public new IntPtr Handle
        {
            get
            {
                return base.Handle;
            }
        }
        public new IAsyncResult BeginInvoke(Delegate d)
        {
            return base.BeginInvoke(d);
        }
        public new IAsyncResult BeginInvoke(Delegate d, object[] parameters)
        {
            return base.BeginInvoke(d, parameters);
        }
        public new void SuspendLayout()
        {
            base.SuspendLayout();
        }
        public new int Height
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
        public override ContextMenu ContextMenu
        {
            get
            {
                return base.ContextMenu;
            }
            set
            {
                // The setter assigns only while no ContextMenu is set. After one is in place,
                // later assignments are ignored, including null.
                if (base.ContextMenu == null)
                    base.ContextMenu = value;
            }
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return base.ContextMenuStrip;
            }
            set
            {
                // The constructor sets this to the strip it builds, so the Undo to Select All menu
                // is the default right-click menu.
                base.ContextMenuStrip = value;
            }
        }
        public new void Refresh()
        {
            // When called off the UI thread, Invoke runs base.Refresh synchronously on the
            // control's thread, so the caller blocks until the repaint request has been made.
            if (InvokeRequired)
                Invoke(new System.Threading.ThreadStart(base.Refresh));
            else
            {
                base.Refresh();
            }
        }
        public new int Width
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
        public new Size ClientSize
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
        public void setHtmlObject()
        {
            // Discards the current instance and binds a new one to this control, as the
            // constructor does.
            _HtmlObject = new CalvoTia.HT.Htn(this);
        }
        public new void Dispose()
        {
            base.Dispose();
        }
        public new bool IsDisposed
        {
            get
            {
                return base.IsDisposed;
            }
        }
        public new bool Disposing
        {
            get
            {
                return base.Disposing;
            }
        }
        public new bool IsHandleCreated
        {
            get
            {
                return base.IsHandleCreated;
            }
        }
        public new bool RecreatingHandle
        {
            get
            {
                return base.RecreatingHandle;
            }
        }
        public new Control Parent
        {
            get
            {
                return base.Parent;
            }
        }
        // Constructor
        public AYTTern() : base()
        {
            // Every base event is hooked here, before any other setup, so RapidSpell subscribers
            // see key, mouse, focus, resize, text and dispose activity from the moment the control
            // exists.
            base.KeyDown += BaseTextBoxMaskBox_KeyDown;
            base.KeyUp += BaseTextBoxMaskBox_KeyUp;
            base.KeyPress += BaseTextBoxMaskBox_KeyPress;
            base.Leave += BaseTextBoxMaskBox_Leave;
            base.Enter += BaseTextBoxMaskBox_Enter;
            base.MouseDown += BaseTextBoxMaskBox_MouseDown;
            base.MouseUp += BaseTextBoxMaskBox_MouseUp;
            base.MouseWheel += BaseTextBoxMaskBox_MouseWheel;
            base.Resize += BaseTextBoxMaskBox_Resize;
            base.TextChanged += BaseTextBoxMaskBox_TextChanged;
            base.Disposed += AYTTern_Disposed;
            base.GotFocus += AYTTern_GotFocus;
            _blHtmlEdit = false;
            _HtmlObject = new CalvoTia.HT.Htn(this);
            // Items are added in a fixed order: Undo, separator, Cut, Copy, Paste, Delete,
            // separator, Select All. The Opening handler refreshes their enabled state each time
            // the menu opens.
            _cmsPopupMenu = new ContextMenuStrip();
            _cmsPopupMenu.Opening += _cmsPopupMenu_Opening;
            _tsmiUndo = new ToolStripMenuItem();
            _tsmiUndo.Text = "Undo";
            _tsmiUndo.Click += _tsmiUndo_Click;
            _cmsPopupMenu.Items.Add(_tsmiUndo);
            _tssFirstSeparator = new ToolStripSeparator();
            _cmsPopupMenu.Items.Add(_tssFirstSeparator);
            _tsmiCut = new ToolStripMenuItem();
            _tsmiCut.Text = "Cut";
            _tsmiCut.Click += _tsmiCut_Click;
            _cmsPopupMenu.Items.Add(_tsmiCut);
            _tsmiCopy = new ToolStripMenuItem();
            _tsmiCopy.Text = "Copy";
            _tsmiCopy.Click += _tsmiCopy_Click;
            _cmsPopupMenu.Items.Add(_tsmiCopy);
            _tsmiPaste = new ToolStripMenuItem();
            _tsmiPaste.Text = "Paste";
            _tsmiPaste.Click += _tsmiPaste_Click;
            _cmsPopupMenu.Items.Add(_tsmiPaste);
            _tsmiDelete = new ToolStripMenuItem();
            _tsmiDelete.Text = "Delete";
            _tsmiDelete.Click += _tsmiDelete_Click;
            _cmsPopupMenu.Items.Add(_tsmiDelete);
            _tssSecondSeparator = new ToolStripSeparator();
            _cmsPopupMenu.Items.Add(_tssSecondSeparator);
            _tsmiSelectAll = new ToolStripMenuItem();
            _tsmiSelectAll.Text = "Select All";
            _tsmiSelectAll.Click += _tsmiSelectAll_Click;
            _cmsPopupMenu.Items.Add(_tsmiSelectAll);
            // This goes through the ContextMenuStrip override, which assigns to base without any
            // guard.
            ContextMenuStrip = _cmsPopupMenu;
            VertScrollBar = true;
            HorzScrollBar = true;
            BorderMargin = false;
            // These editor calls use numeric command and flag codes defined by the base control.
            // They run after the menu is set up and before the Action and paint handlers are
            // attached.
            TerCommand(739);
            TerSetFlags4(true, 0x2000);
            TerRecreateToolbar(false);
            ShowStatusBar = false;
            // Both PostPaint and Paint raise ControlPaint. If the base fires both for one repaint,
            // ControlPaint subscribers are called twice.
            Action += AdvancedTxTextControl_Action;
            PostPaint += AdvancedTxTextControl_PostPaint;
            Paint += AdvancedTxTextControl_Paint;
        }

        /// <summary>
        /// The Graphics argument is dropped, and subscribers receive a new empty EventArgs with the
        /// original sender.
        /// </summary>
        private void AdvancedTxTextControl_PostPaint(object Sender, Graphics gr)
        {
            EventHandler ControlPaint1Event = ControlPaintEvent;
            if (ControlPaint1Event != null)
                ControlPaint1Event(Sender, new EventArgs());
        }


        /// <summary>
        /// Maps base editor actions to this control's events. ActionType 3 raises HScrolled, 2
        /// raises VScrolled and 15 raises FormatChanged. ActionType 1 raises VScrolled for ids 602
        /// and 603 and calls OnTextChanged for ids 606, 607, 636 and 763. Any other id under type 1
        /// does nothing. For example, type 1 with id 606 calls only OnTextChanged, and type 1 with
        /// id 999 raises nothing.
        /// </summary>
        private void AdvancedTxTextControl_Action(object Sender, int ActionType, int ActionId)
        {
            EventArgs EventArgs1 = new EventArgs();
            if (ActionType == 3)
            {
                // horizontal scroll?
                EventHandler HScrolled1Event = HScrolledEvent;
                if (HScrolled1Event != null)
                    HScrolled1Event(Sender, EventArgs1);
            }
            else if (ActionType == 2)
            {
                // vert scroll?
                EventHandler VScrolled1Event = VScrolledEvent;
                if (VScrolled1Event != null)
                    VScrolled1Event(Sender, EventArgs1);
            }
            else if (ActionType == 15)
            {
                EventHandler FormatChanged1Event = FormatChangedEvent;
                if (FormatChanged1Event != null)
                    FormatChanged1Event(Sender, EventArgs1);
            }
            else if (ActionType == 1)
            {
                int i = ActionId;
                if (i == 602)
                {
                    EventHandler VScrolled1Event = VScrolledEvent;
                    if (VScrolled1Event != null)
                        VScrolled1Event(Sender, EventArgs1);
                }
                else if (i == 603)
                {
                    EventHandler VScrolled1Event = VScrolledEvent;
                    if (VScrolled1Event != null)
                        VScrolled1Event(Sender, EventArgs1);
                }
                else if (i == 606)
                {
                    // OnTextChanged raises the control's TextChanged event. The constructor routes
                    // that event to BaseTextBoxMaskBox_TextChanged, so RapidSpell's TextChanged
                    // subscribers are told about the edit.
                    OnTextChanged(EventArgs1);
                }
                else if (i == 607)
                {
                    OnTextChanged(EventArgs1);
                }
                else if (i == 636)
                {
                    OnTextChanged(EventArgs1);
                }
                else if (i == 763)
                {
                    // Writes a trace line to the console before reporting the text change.
                    Console.WriteLine("ID_RETURN");
                    OnTextChanged(EventArgs1);
                }
            }

            // This check and the switch below are separate from the chain above, but their
            // ActionType values (4, 5 to 10 and 14) never overlap 1, 2, 3 or 15. Each action
            // therefore raises at most one notification.
            if (ActionType == 4)
            {
                if (ActionId == 32)
                    OnTextChanged(EventArgs1);
            }
            // Types 5 to 10 and 14 always count as text changes, whatever their ActionId.
            switch (ActionType)
            {
                case 5:
                case 7:
                case 9:
                case 14:
                case 6:
                case 8:
                case 10:
                    OnTextChanged(EventArgs.Empty);
                    break;
            }

        }


        /// <summary>
        /// Ordinary paints also raise ControlPaint, in the same way as the PostPaint handler.
        /// </summary>
        private void AdvancedTxTextControl_Paint(object sender, PaintEventArgs e)
        {
            var ControlPaint1Event = ControlPaintEvent;
            if (ControlPaint1Event != null)
                ControlPaint1Event(sender, new EventArgs());
        }

        private void _tsmiUndo_Click(object sender, EventArgs e)
        {
            // Each menu click handler sends one numeric command code to the editor through
            // TerCommand.
            TerCommand(638);
        }

        private void _tsmiCut_Click(object sender, EventArgs e)
        {
            TerCommand(628);
        }

        private void _tsmiCopy_Click(object sender, EventArgs e)
        {
            TerCommand(629);
        }
        private void _cmsPopupMenu_Opening(object sender, CancelEventArgs e)
        {
            // All four editing items are re-enabled on every opening, so a control that has left
            // ReadOnlyMode gets them back. Copy and Select All stay enabled in both modes.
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

        private void _tsmiSelectAll_Click(object sender, EventArgs e)
        {
            TerCommand(625);
        }

        private void _tsmiDelete_Click(object sender, EventArgs e)
        {
            // Sends the same command code as the Cut item and then clears the clipboard. Whatever
            // that command placed on the clipboard is discarded, along with anything copied
            // earlier.
            TerCommand(628);
            Clipboard.Clear();
        }

        private void _tsmiPaste_Click(object sender, EventArgs e)
        {
            TerCommand(630);
        }
        public override string Text
        {
            get
            {
                // The output format is switched to 0 only for the read of Data and is then set to
                // 3. The getter always leaves the format at 3, whatever it was before the call.
                TerSetOutputFormat(0);
                // Carriage returns are stripped, so text stored as "a\r\nb" is returned as "a\nb"
                // with length 3. TextLength inherits this count.
                var str1 = Data.Replace("\r", "");

                TerSetOutputFormat(3);
                str1 = str1 == null ? string.Empty : str1;
                return str1;
            }
            set
            {
                // Writes go to base.Text directly, with no output format switching.
                base.Text = value;
            }
        }

        public bool HideSelection
        {
            get
            {
                return bHideSelection;
            }
            // Every assignment, true or false, also calls DeselectTerText(true) after storing the
            // flag.
            set
            {
                bHideSelection = value;
                DeselectTerText(true);
            }
        }

        public bool ReadOnly
        {
            get
            {
                // Reflects the editor's ReadOnlyMode, the same flag the context menu checks. There
                // is no setter, so read-only state has to be changed on ReadOnlyMode itself.
                return ReadOnlyMode;
            }
        }

        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
        }

        public void ScrollToCaret()
        {
            // Delegates to TerSearchReplace2, passing the selected text, an empty replacement
            // string and SelectionStart. It does not raise ScrollCaret.
            TerSearchReplace2(TerGetTextSel(), "", 3, SelectionStart, 0);
        }

        public string SelectedText
        {
            get
            {
                return TerGetTextSel();
            }
            // Removes the current selection with TerDeleteBlock and then inserts the new value
            // through InsertTerText. Assigning an empty string therefore deletes the selection.
            set
            {
                TerDeleteBlock(false);
                InsertTerText(value, true);
            }
        }

        public int SelectionLength
        {
            get
            {
                // A null selection reports 0. Otherwise the result is the length of the selected
                // text returned by TerGetTextSel.
                return TerGetTextSel() != null ? TerGetTextSel().Length : 0;
            }
            set
            {
                // Keeps the current start and moves only the end. Both absolute positions are
                // converted to row and column before selecting. For example, with SelectionStart
                // 10 and value 5, the text from index 10 to index 15 is selected.
                int row1, col1;
                int newSelEnd = SelectionStart + value;
                int newSelStart = SelectionStart;
                TerAbsToRowCol(newSelEnd, out row1, out col1);
                TerAbsToRowCol(newSelStart, out int row0, out int col0);
                SelectTerText(row0, col0, row1, col1, true);
            }
        }

        public int SelectionStart
        {
            get
            {
                int col1, start;
                // Reads two editor parameters as the caret's row and column and converts them to
                // one absolute index with TerRowColToAbs.
                int row1 = TerGetParam(20);
                col1 = TerGetParam(21);
                start = TerRowColToAbs(row1, col1);
                return start;
            }
            set
            {
                // Start and end are the same index, so setting this collapses the selection to an
                // empty one at that position and drops any existing selection length.
                int newSelStart = value;
                int newSelEnd = value;
                TerAbsToRowCol(newSelEnd, out int row1, out int col1);
                TerAbsToRowCol(newSelStart, out int row0, out int col0);
                SelectTerText(row0, col0, row1, col1, true);
            }
        }
        /// <summary>
        /// Like the Enter event above, these explicit RapidSpell events store their handlers in
        /// private delegate fields. The matching BaseTextBoxMaskBox_* handlers raise those fields
        /// when the base event fires.
        /// </summary>
        event KeyEventHandler Keyoti.RapidSpell.IAYTTextBox.KeyDown
        {
            add
            {
                KeyDown1Event += value;
            }
            remove
            {
                KeyDown1Event -= value;
            }
        }

        event KeyPressEventHandler Keyoti.RapidSpell.IAYTTextBox.KeyPress
        {
            add
            {
                KeyPress1Event += value;
            }
            remove
            {
                KeyPress1Event -= value;
            }
        }

        event KeyEventHandler Keyoti.RapidSpell.IAYTTextBox.KeyUp
        {
            add
            {
                KeyUp1Event += value;
            }
            remove
            {
                KeyUp1Event -= value;
            }
        }

        event EventHandler Keyoti.RapidSpell.IAYTTextBox.Leave
        {
            add
            {
                Leave1Event += value;
            }
            remove
            {
                Leave1Event -= value;
            }
        }

        event MouseEventHandler Keyoti.RapidSpell.IAYTTextBox.MouseDown
        {
            add
            {
                MouseDown1Event += value;
            }
            remove
            {
                MouseDown1Event -= value;
            }
        }

        event MouseEventHandler Keyoti.RapidSpell.IAYTTextBox.MouseUp
        {
            add
            {
                MouseUp1Event += value;
            }
            remove
            {
                MouseUp1Event -= value;
            }
        }

        event MouseEventHandler Keyoti.RapidSpell.IAYTTextBox.MouseWheel
        {
            add
            {
                MouseWheel1Event += value;
            }
            remove
            {
                MouseWheel1Event -= value;
            }
        }

        private void BaseTextBoxMaskBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Each relay below copies its delegate field to a local before invoking it, and passes
            // the base event's sender and arguments through unchanged.
            var KeyDown1Event = this.KeyDown1Event;
            if (KeyDown1Event != null)
                KeyDown1Event(sender, e);
        }

        private void BaseTextBoxMaskBox_KeyUp(object sender, KeyEventArgs e)
        {
            var KeyUp1Event = this.KeyUp1Event;
            if (KeyUp1Event != null)
                KeyUp1Event(sender, e);
        }

        private void BaseTextBoxMaskBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            var KeyPress1Event = this.KeyPress1Event;
            if (KeyPress1Event != null)
                KeyPress1Event(sender, e);
        }

        private void BaseTextBoxMaskBox_Leave(object sender, EventArgs e)
        {
            var Leave1Event = this.Leave1Event;
            if (Leave1Event != null)
                Leave1Event(sender, e);
        }

        private void BaseTextBoxMaskBox_MouseDown(object sender, MouseEventArgs e)
        {
            var MouseDown1Event = this.MouseDown1Event;
            if (MouseDown1Event != null)
                MouseDown1Event(sender, e);
        }

        private void BaseTextBoxMaskBox_MouseUp(object sender, MouseEventArgs e)
        {
            var MouseUp1Event = this.MouseUp1Event;
            if (MouseUp1Event != null)
                MouseUp1Event(sender, e);
        }

        private void BaseTextBoxMaskBox_MouseWheel(object sender, MouseEventArgs e)
        {
            var MouseWheel1Event = this.MouseWheel1Event;
            if (MouseWheel1Event != null)
                MouseWheel1Event(sender, e);
        }

        event EventHandler Keyoti.RapidSpell.IAYTTextBox.Resize
        {
            add
            {
                Resize1Event += value;
            }
            remove
            {
                Resize1Event -= value;
            }
        }

        private void BaseTextBoxMaskBox_Resize(object sender, EventArgs e)
        {
            var Resize1Event = this.Resize1Event;
            if (Resize1Event != null)
                Resize1Event(sender, e);
        }

        event EventHandler Keyoti.RapidSpell.IAYTTextBox.TextChanged
        {
            add
            {
                TextChanged1Event += value;
            }
            remove
            {
                TextChanged1Event -= value;
            }
        }

        private void BaseTextBoxMaskBox_TextChanged(object sender, EventArgs e)
        {
            var TextChanged1Event = this.TextChanged1Event;
            if (TextChanged1Event != null)
                TextChanged1Event(sender, e);
        }
        /// <summary>
        /// Raised from the Action handler for ActionType 2, and for ActionType 1 with ids 602 and
        /// 603.
        /// </summary>
        public event EventHandler VScrolled
        {
            add
            {
                VScrolledEvent += value;
            }
            remove
            {
                VScrolledEvent -= value;
            }
        }

        public event EventHandler VScrollEnd
        {
            add
            {
                VScrollEndEvent += value;
            }
            remove
            {
                VScrollEndEvent -= value;
            }
        }

        /// <summary>
        /// Raised from the Action handler for ActionType 3.
        /// </summary>
        public event EventHandler HScrolled
        {
            add
            {
                HScrolledEvent += value;
            }
            remove
            {
                HScrolledEvent -= value;
            }
        }
        /// <summary>
        /// Raised from both the Paint and PostPaint handlers, each time with an empty EventArgs.
        /// </summary>
        public event EventHandler ControlPaint
        {
            add
            {
                ControlPaintEvent += value;
            }
            remove
            {
                ControlPaintEvent -= value;
            }
        }
        /// <summary>
        /// Raised from the Action handler for ActionType 15.
        /// </summary>
        public event EventHandler FormatChanged
        {
            add
            {
                FormatChangedEvent += value;
            }
            remove
            {
                FormatChangedEvent -= value;
            }
        }
        public event EventHandler ScrollCaret
        {
            add
            {
                ScrollCaretEvent += value;
            }
            remove
            {
                ScrollCaretEvent -= value;
            }
        }

        private void RethrowDisposed()
        {
            // Called from AYTTern_Disposed when the base Disposed event fires. Subscribers always
            // receive this control as sender.
            EventHandler MyDisposed1Event = MyDisposedEvent;
            if (MyDisposed1Event != null)
                MyDisposed1Event(this, EventArgs.Empty);
        }
        public event EventHandler MyDisposed
        {
            add
            {
                MyDisposedEvent += value;
            }
            remove
            {
                MyDisposedEvent -= value;
            }
        }

        /// <summary>
        /// Subscribers are stored in MyGotFocusEvent. The base GotFocus is relayed through
        /// RethrowMyGotFocus, which passes this control as sender rather than the original sender.
        /// </summary>
        event EventHandler Keyoti.RapidSpell.ISpellCheckableTextComponent.GotFocus
        {
            add
            {
                MyGotFocusEvent += value;
            }
            remove
            {
                MyGotFocusEvent -= value;
            }
        }

        private void RethrowMyGotFocus()
        {
            var MyGotFocus1Event = MyGotFocusEvent;
            if (MyGotFocus1Event != null)
                MyGotFocus1Event(this, EventArgs.Empty);
        }
        public int GetLineFromCharIndex(int intCharIndex)
        {
            int row, Col;
            // Converts the absolute index to a row and column and returns the row, discarding the
            // column.
            TerAbsToRowCol(intCharIndex, out row, out Col);
            return row;
        }
        public int GetCharIndexFromPos(Point pontXY)
        {
            // Col is passed by reference, so it must be initialised, and it starts at -1. The row
            // and column produced for the point are converted back to an absolute index.
            int Col = -1;
            int Row;
            TerPixToTextPos(1, pontXY.X, pontXY.Y, out Row, ref Col);
            return TerRowColToAbs(Row, Col);
        }
        public Point GetPosFromCharIndex(int intCharIndex)
        {
            int x, y;
            // Returns the pixel coordinates that TerTextPosToPix produces for the absolute index.
            TerTextPosToPix(1, intCharIndex, -1, out x, out y);
            Point returnPoint = new Point(x, y);
            return returnPoint;
        }
        public int GetFirstVisibleCharIndex()
        {
            return 0;
        }
        public Keyoti.RapidSpell.TextBoxUtilityAdapter GetTBU()
        {
            // Builds the adapter lazily, and builds a new one once the current adapter reports
            // IsFinished. Otherwise repeated calls return the same instance.
            if (tbu == null || tbu.IsFinished == true)
                tbu = new CustomTextBoxUtilityAdapter(this);
            return tbu;
        }

        public CustomTextBoxUtilityAdapter _tbu
        {
            get
            {
                return tbu;
            }
            // An adapter stored here is returned by the next GetTBU call, unless it is already
            // finished.
            set
            {
                tbu = value;
            }
        }

        public ContextMenuStrip ContextMenuStripDefault
        {
            get
            {
                return null;
            }
        }

        public ContextMenu ContextMenuDefault
        {
            get
            {
                return null;
            }
        }

        public ContextMenu DefaultContextMenu
        {
            get
            {
                return null;
            }
        }

        public int TextLength
        {
            get
            {
                // Each read goes through the Text getter, so it re-reads Data, switches the output
                // format and counts the text without carriage returns.
                return Text.Length;
            }
        }

        public int GetBaselineOffsetAtCharIndex(int intCharIndex)
        {
            // Finds the line containing the index and returns that line's height from
            // TerScrLineHeight.
            return TerScrLineHeight(GetLineFromCharIndex(intCharIndex));
        }

        /// <summary>
        /// Relays the base Disposed event to MyDisposed subscribers.
        /// </summary>
        private void AYTTern_Disposed(object sender, EventArgs e) => RethrowDisposed();

        /// <summary>
        /// Relays the base GotFocus event to RapidSpell's GotFocus subscribers.
        /// </summary>
        private void AYTTern_GotFocus(object sender, EventArgs e) => RethrowMyGotFocus();

        /// <summary>
        /// Each field below backs exactly one event declared above. An event with no subscribers
        /// leaves its field null, which is why every raise checks for null first.
        /// </summary>
        private EventHandler Enter1Event;
        private EventHandler MyGotFocusEvent;
        private KeyEventHandler KeyDown1Event;
        private KeyPressEventHandler KeyPress1Event;
        private KeyEventHandler KeyUp1Event;
        private EventHandler Leave1Event;
        private MouseEventHandler MouseDown1Event;
        private MouseEventHandler MouseUp1Event;
        private MouseEventHandler MouseWheel1Event;
        private EventHandler Resize1Event;
        private EventHandler TextChanged1Event;
        private EventHandler VScrolledEvent;
        private EventHandler VScrollEndEvent;
        private EventHandler HScrolledEvent;
        private EventHandler ControlPaintEvent;
        private EventHandler FormatChangedEvent;
        private EventHandler ScrollCaretEvent;
        private EventHandler MyDisposedEvent;
    }

}
