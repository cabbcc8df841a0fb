/*
 * Creates an invisible native window whose message handling turns WM_HOTKEY messages into
 * HotKeyPressed events, each carrying a HotKeyBinding built from the message's lParam. The window
 * has no handle to receive messages until Initialize runs, and Dispose destroys that handle.
 */
using System;
using System.Windows.Forms;

namespace DrabeTia.Client.Events.HotKeys
{
    public class MessagePumpWindow : NativeWindow, IDisposable
    {
	    private const int hotKeyWindowMessage = 0x0312;
	    public event EventHandler<HotKeyReceivedEventArgs> HotKeyPressed;

	    public void Initialize()
	    {
		    CreateHandle(new CreateParams());
	    }

	    protected override void WndProc(ref Message message)
	    {
		    base.WndProc(ref message);
		    if (message.Msg != hotKeyWindowMessage)
		    {
			    return;
		    }
		    var hotKeyBinding = new HotKeyBinding((int) message.LParam);

		    if (HotKeyPressed != null)
		    {
			    HotKeyPressed(null, new HotKeyReceivedEventArgs(hotKeyBinding));
		    }
	    }

	    public void Dispose()
	    {
		    Dispose(true);
	    }

	    private void Dispose(bool disposing)
	    {
		    if (!disposing) {
			    return;
		    }
		    DestroyHandle();
	    }
    }
}
