/*
 * Code-behind for the overview view. It sets toolbar visibility from app settings once at
 * construction. It toggles the error list into and out of grid1 while swapping the thumbnail
 * image. It opens the versions context menu on right-click only when the view model allows it.
 */
using RalviVik.WAFServices.DataContracts;
using RalviVik.WAFServices.DataContracts.BpwDesignService;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// Interaction logic for OverviewView.xaml
    /// </summary>
    public partial class OverviewView : HeaderedUserControl
    {
        public OverviewView()
        {
            this.InitializeComponent();
            bool hide = true;
            // TryParse writes false when the setting is missing or unparsable, overwriting the
            // initial true. The toolbar is therefore hidden only when the setting parses as true.
            bool.TryParse(ConfigurationManager.AppSettings.Get("ImportExportToolbarHidden"), out hide);
            if (hide)
            {
                ImportExportToolbar.Visibility = System.Windows.Visibility.Hidden;
            }
        }


        private void btnErrors_Click(object sender, RoutedEventArgs e)
        {
            // Showing the list re-adds lbErrors to grid1 if it was removed. Hiding it also removes
            // it from grid1, so it takes no layout space. Each branch loads a different thumbnail
            // through a relative pack URI.
            if (lbErrors.Visibility == System.Windows.Visibility.Hidden)
            {
                lbErrors.Visibility = System.Windows.Visibility.Visible;
                if (!grid1.Children.Contains(lbErrors))
                {
                    grid1.Children.Add(lbErrors);
                }

                imgThumbnail.Source = new BitmapImage(new Uri("/RalviVik.WorkflowManager.Designer;component/Images/assign_down_all_active.png", UriKind.Relative));
            }
            else
            {
                lbErrors.Visibility = System.Windows.Visibility.Hidden;
                grid1.Children.Remove(lbErrors);
                imgThumbnail.Source = new BitmapImage(new Uri("/RalviVik.WorkflowManager.Designer;component/Images/assign_up_all_active.png", UriKind.Relative));
            }
        }

        private void dgVersions_PreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // When allowed, the "cmVersions" resource menu is anchored to the clicked grid and
            // opened by hand. Otherwise the grid's own ContextMenu is cleared so no menu appears.
            if (ViewModel.IsContextMenuVisible)
            {
                ContextMenu cm = this.FindResource("cmVersions") as ContextMenu;
                cm.PlacementTarget = sender as DataGrid;
                cm.IsOpen = true;
            }
            else
            {
                dgVersions.ContextMenu = null;
            }
        }

        /// <summary>
        /// Null whenever DataContext is not an OverviewViewModel.
        /// </summary>
        private OverviewViewModel ViewModel
        {
            get { return this.DataContext as OverviewViewModel; }
        }
    }
}
