using System;

namespace DrabeTia.Client.Modules.Helpers
{
    /// <summary>
    /// Turns the answer of a Windows Forms dialog into the dictation views' dialog result (the
    /// members have the same names).
    /// </summary>
    public class DialogResultAdapter
    {
        public Drabetia.Dictation.Core.Views.DialogResult Convert(System.Windows.Forms.DialogResult result)
        {
            return (Drabetia.Dictation.Core.Views.DialogResult)Enum.Parse(typeof(Drabetia.Dictation.Core.Views.DialogResult), result.ToString());
        }
    }
}
