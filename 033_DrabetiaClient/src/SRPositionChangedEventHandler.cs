/*
 * Declares the handler signature for SR position changes, carrying SRPositionChangedEventArgs.
 */
namespace DrabeTia.Client
{
    public delegate void SRPositionChangedEventHandler(object sender, SRPositionChangedEventArgs e);
}
