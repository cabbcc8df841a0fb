using System.Activities.Presentation;
using System.Activities.Presentation.Hosting;
using System.Activities.Presentation.Toolbox;
using System.Windows;
using System.Windows.Input;
using RalviVik.Activities;
using RalviVik.BusinessProcessWorkflow.Designer.Common.Various;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// The workflow tab: hosts the WF4 workflow designer on the workflow version's definition, the
    /// toolbox of the designer's steps and the list of the workflow's variables. Its DataContext
    /// is the tab's WorkflowVM.
    /// </summary>
    public partial class WorkflowView : HeaderedUserControl
    {
        public WorkflowView()
        {
            InitializeComponent();
            // Any value fills the toolbox with the designer's steps.
            ToolboxManager.SetCategoriesSource(toolbox, new ToolboxCategory[0]);
        }

        public WorkflowDesigner WorkflowDesigner { get; private set; }

        /// <summary>
        /// Joins the view to its view model: a designer with the workflow's definition (a new
        /// version starts with an empty flowchart), the view model in its context and the
        /// command service that opens the steps' dialogs on double-click.
        /// </summary>
        private void WorkflowView_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var vm = e.NewValue as WorkflowVM;
            if (vm == null)
            {
                return;
            }
            if (vm.IsLoaded)
            {
                // The tab control builds the tab's view again when the tab is selected again: the
                // new view takes over the designer.
                WorkflowDesigner = vm.View.WorkflowDesigner;
                vm.View.designerHost.Content = null;
                vm.View = this;
                designerHost.Content = WorkflowDesigner.View;
                lbDynamicVariables.ItemsSource = vm.UserVariables;
                return;
            }

            vm.View = this;
            WorkflowDesigner = new WorkflowDesigner();
            WorkflowDesigner.Context.Items.SetValue(new ContextWorkflowVM(vm));
            WorkflowDesigner.Context.Services.Publish<ICommandService>(new CommandService(WorkflowDesigner, Window.GetWindow(this) ?? Application.Current.MainWindow));
            if (string.IsNullOrEmpty(vm.WorkflowDefinition))
            {
                WorkflowDesigner.Load(Globals.CreateBaseWorkflow(vm.CurrentWorkflowName));
            }
            else
            {
                WorkflowDesigner.Text = vm.WorkflowDefinition;
                WorkflowDesigner.Load();
            }
            designerHost.Content = WorkflowDesigner.View;
            vm.OnInitialize();
        }

        /// <summary>The designer's workflow as XAML text.</summary>
        public string GetDesignerText()
        {
            WorkflowDesigner.Flush();
            return WorkflowDesigner.Text;
        }

        /// <summary>Shows or removes the hint over an (almost) empty flowchart.</summary>
        public void ChangeCueBanner()
        {
            var vm = DataContext as WorkflowVM;
            CueBannerService.RemoveCueBanner(designerGrid);
            if (vm != null && vm.IsBannerVisible == Visibility.Visible)
            {
                CueBannerService.ShowCueBanner(designerGrid);
            }
        }

        private void Save_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            var vm = (WorkflowVM)DataContext;
            vm.WorkflowDefinition = GetDesignerText();
            vm.Save();
        }

        private void btnProperties_Click(object sender, RoutedEventArgs e)
        {
            ((WorkflowVM)DataContext).EditProperties();
        }
    }
}
