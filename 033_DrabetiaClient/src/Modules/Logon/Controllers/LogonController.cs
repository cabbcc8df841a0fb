/*
 * Runs the logon step by calling ShowDialog on the view passed to the constructor, and keeps no
 * state besides that view.
 */
using DrabeTia.Client.Modules.Logon.Controllers;
using DrabeTia.Client.Modules.Logon.Models;
using DrabeTia.Client.Modules.Logon.Views;
using Drabetia.Dictation.Core.Controllers;
using Drabetia.Dictation.Core.Views;

namespace DrabeTia.Client.Modules.Logon.Controllers
{
    public class LogonController : ILogonController
    {
        #region Fields and Constants

        private readonly ILogonView<System.Windows.Forms.IWin32Window> view;
        
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public LogonController(ILogonView<System.Windows.Forms.IWin32Window> view)
        {
            // The view is stored as given, with no null check, so Run fails if the constructor
            // received null.
            this.view = view;
        }
        
        #endregion

        #region ILogonController Members

        public void Run()
        {
            this.view.ShowDialog();
        }

        #endregion
    }
}
