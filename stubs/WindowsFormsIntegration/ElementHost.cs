// Stand-in for System.Windows.Forms.Integration.ElementHost of WindowsFormsIntegration (WPF content hosted in a
// Windows Forms control). Mono has neither WPF nor this assembly; the typist client creates an ElementHost at
// start (Program.Main), so here it is a plain control that hosts nothing. The WPF correction form it would host
// does not run here.
namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
    }
}
