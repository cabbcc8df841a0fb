/*
 * Builds context menus for the page layout, zoom and pan menu IDs and sends a clicked entry back
 * through this command service. Each entry stores its command ID in a MenuCommand kept in its Tag.
 * The click handler reads that ID and invokes it with the shared target field as argument. The
 * same target is where the menu is placed, and a menu opens only when target is a WorkflowView.
 * The base ShowContextMenu runs for every menu ID.
 */
using System;
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;
using System.Workflow.ComponentModel.Design;

namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Various
{
    /// <summary>
    /// This service displays the context menu in accordance with the selected menu entry
    /// </summary>
    internal sealed class TrackingMenuCommandService : MenuCommandService
    {
        /// <summary>
        /// The default plain UIElement fails the WorkflowView check, so no menu opens until a
        /// caller assigns the view here.
        /// </summary>
        public UIElement target = new UIElement();
        public TrackingMenuCommandService(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
        }

        /// <summary>
        /// Menu IDs other than the three handled leave context null, so only the base handling runs
        /// for them.
        /// </summary>
        public override void ShowContextMenu(CommandID menuID, int x, int y)
        {
            ContextMenu context = null;
            if (menuID == WorkflowMenuCommands.PageLayoutMenu)
            {
                context = new ContextMenu();
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.DefaultPage, "Default View");
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.PrintPreviewPage, "Print Preview");
            }
            else if (menuID == WorkflowMenuCommands.ZoomMenu)
            {
                context = new ContextMenu();
                // Entries are added from the largest zoom down, so the menu reads 400% at the top
                // and 50% at the bottom.
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.Zoom400Mode, "400%");
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.Zoom300Mode, "300%");
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.Zoom200Mode, "200%");
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.Zoom150Mode, "150%");
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.Zoom100Mode, "100%");
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.Zoom75Mode, "75%");
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.Zoom50Mode, "50%");
            }
            else if (menuID == WorkflowMenuCommands.PanMenu)
            {
                context = new ContextMenu();
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.ZoomIn, "Zoom In");
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.ZoomOut, "Zoom Out");
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.Pan, "Navigation Tool");
                AddWorkflowMenuCommand(context, WorkflowMenuCommands.DefaultFilter, "Default");
            }
            // The x and y arguments play no part in placement; the menu opens at PlacementTarget
            // instead.
            if ((context != null) && (context.Items.Count > 0))
            {
                WorkflowView view = target as WorkflowView;
                if (view != null)
                {
                    context.PlacementTarget = target;
                    context.IsOpen = true;
                }
            }
            // Runs for every menu ID, whether or not a menu was built above.
            base.ShowContextMenu(menuID, x, y);
        }


        /// <summary>
        /// The Click handler depends on Tag holding a MenuCommand; without it the item does
        /// nothing.
        /// </summary>
        private void AddWorkflowMenuCommand(ContextMenu context, CommandID commandID, string text)
        {
            MenuItem menuItem = new MenuItem();
            menuItem.Click += new RoutedEventHandler(OnMenuItemClick);
            menuItem.IsEnabled = true;
            menuItem.Visibility = Visibility.Visible;
            menuItem.Tag = new MenuCommand(OnMenuItemClick, commandID);
            menuItem.Header = text;
            context.Items.Add(menuItem);
        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {
            // The command ID held in the Tag is run through the service's registered commands.
            MenuItem menuItem = sender as MenuItem;
            if (menuItem != null)
            {
                // Items whose Tag is not a MenuCommand are ignored.
                if (menuItem.Tag is MenuCommand)
                {
                    MenuCommand command = menuItem.Tag as MenuCommand;
                    GlobalInvoke(command.CommandID, target);
                }
            }
        }
    }
}
