// Stand-in for the text-box interfaces and the adapter base of the Keyoti RapidSpell spell checker
// (outside code, not served). It holds only the members that 024's AYTTern implements explicitly
// and the adapter base that its CustomTextBoxUtilityAdapter derives from.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Keyoti.RapidSpell
{
    /// <summary>A text component that the spell checker can check.</summary>
    public interface ISpellCheckableTextComponent
    {
        bool Enabled { get; }

        event EventHandler GotFocus;
    }

    /// <summary>A text box that the spell checker checks as the user types.</summary>
    public interface IAYTTextBox
    {
        IAsyncResult BeginInvoke(Delegate method);
        void SuspendLayout();
        Control Parent { get; }
        bool Disposing { get; }
        bool RecreatingHandle { get; }
        bool Enabled { get; }
        bool IsHandleCreated { get; }
        bool IsDisposed { get; }
        int Width { get; set; }
        int Height { get; set; }
        Size ClientSize { get; set; }

        event KeyPressEventHandler KeyPress;
        event EventHandler TextChanged;
        event KeyEventHandler KeyUp;
        event KeyEventHandler KeyDown;
        event MouseEventHandler MouseDown;
        event EventHandler Enter;
        event EventHandler Leave;
        event MouseEventHandler MouseUp;
        event MouseEventHandler MouseWheel;
        event EventHandler Resize;
    }

    /// <summary>
    /// Binds the spell checker to one text box. The checker sets IsFinished when it is done with the
    /// adapter, so that its owner makes a new one.
    /// </summary>
    public class TextBoxUtilityAdapter
    {
        protected readonly IAYTTextBox TextBox;

        public TextBoxUtilityAdapter(IAYTTextBox textBox)
        {
            TextBox = textBox;
        }

        public bool IsFinished { get; set; }
    }
}
