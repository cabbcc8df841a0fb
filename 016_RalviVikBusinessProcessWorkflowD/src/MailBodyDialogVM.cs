/*
 * Backs an email body editor by reusing the expression wizard base, seeded with the body's string
 * form. Three commands each insert a link token built from the command parameter and one of three
 * link title properties. All command text passes through the overridden ChangeExpression, which
 * wraps it in square brackets. AddNewLine calls the base method directly, so its text is inserted
 * unwrapped.
 */
using RalviVik.BPW.Infrastructure;
using RalviVik.Presentation.Controls;
using System.Windows.Input;


namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class MailBodyDialogVM :   ArithmeticExpressionWizzardVM
    {

        /// <summary>
        /// bodyText must not be null, because ToString() runs in the base call before any command
        /// is created.
        /// </summary>
        public MailBodyDialogVM(EmailBody bodyText)
            : base(bodyText.ToString())
        {
            // init commands
            addLinkDocumentTitleCommand = new DelegateCommand(
                (x) => {
                    // The lambda reads LinkDocumentTitle when the command runs, not when it is
                    // built, so later edits to the title are used.
                    this.CommandsExecute(x, LinkDocumentTitle);
                });

            addLinkTaskTitleCommand = new DelegateCommand(
                (x) => {
                    this.CommandsExecute(x, LinkTaskTitle);
                });

            addLinkTaskListTitleCommand = new DelegateCommand(
                   (x) => {
                       this.CommandsExecute(x, LinkTaskListTitle);
                   });
        }

        /// <summary>
        /// Link document title
        /// </summary>
        private string linkDocumentTitle;

        public ICommand AddLinkDocumentTitleCommand { get { return addLinkDocumentTitleCommand; } }
        private ICommand addLinkDocumentTitleCommand;

        /// <summary>
        /// Link task title
        /// </summary>
        private string linkTaskTitle;
        public ICommand AddLinkTaskTitleCommand { get { return addLinkTaskTitleCommand; } }
        private ICommand addLinkTaskTitleCommand;

        /// <summary>
        /// Link tasklist title
        /// </summary>
        private string linkTaskListTitle;
        public ICommand AddLinkTaskListTitleCommand { get { return addLinkTaskListTitleCommand; } }
        private ICommand addLinkTaskListTitleCommand;


        public string LinkDocumentTitle { get { return linkDocumentTitle; }
            set
            {
                linkDocumentTitle = value;
                this.NotifyPropertyChanged("LinkDocumentTitle");
            }
        }

        public string LinkTaskTitle
        {
            get { return linkTaskTitle; }
            set
            {
                linkTaskTitle = value;
                this.NotifyPropertyChanged("LinkTaskTitle");
            }
        }


        public string LinkTaskListTitle
        {
            get { return linkTaskListTitle; }
            set
            {
                linkTaskListTitle = value;
                this.NotifyPropertyChanged("LinkTaskListTitle");
            }
        }

        public override string ChangeExpression(string addValue)
        {
            // Every insertion through this override is bracketed, so passing "x" hands "[x]" to
            // the base.
            return base.ChangeExpression("[" + addValue + "]");
        }

        public string AddNewLine(string addValue)
        {
            return base.ChangeExpression(addValue);
        }

        private void CommandsExecute(object commandParameter, string title )
        {
            // Example: parameter "Doc" with a null or empty title gives "Doc Linkname:none", which
            // ChangeExpression turns into "[Doc Linkname:none]". A null parameter adds nothing
            // before " Linkname:".
            string value = commandParameter + " Linkname:" + (!string.IsNullOrEmpty(title) ? title : "none");
            ChangeExpression(value);
        }

    }
}
