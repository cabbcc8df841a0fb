namespace RalviVik.BusinessProcessWorkflow.Designer
{
    using System.ComponentModel.DataAnnotations;
    using GalaSoft.MvvmLight;

    /// <summary>
    /// ViewModel to provide data for panel-areas on the workflow tab
    /// </summary>
    public class TabItemViewModel : TabItemViewModelBase
    {   
        private TabItemViewModelBase viewModel;
        /// <summary>
        /// Gets or sets the tab view model.
        /// </summary>
        /// <value>
        /// The tab view model.
        /// </value>
        public TabItemViewModelBase ViewModel
        {
            get
            {
                return this.viewModel;
            }

            set
            {
                // Assigning always raises the notification, even when the same instance is
                // assigned again, so bound tab content re-evaluates on every set.
                this.viewModel = value;
                // The lambda form takes the property name from the expression, so renaming
                // ViewModel keeps the notification in step.
                this.RaisePropertyChanged(() => this.ViewModel);
            }
        }

    }
}
