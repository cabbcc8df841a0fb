/*
 * Declares the handler signature for received chat messages, carrying MessageReceivedEventArgs.
 */
namespace DrabeTia.Client.Chat
{
    public delegate void MessageReceivedEventHandler(object sender, MessageReceivedEventArgs e);
}
