/*
 * Shows a cue banner over a Grid as an adorner, driven by the attached CueBanner property. Setting
 * the property hooks the grid's Loaded and Unloaded events. On load, the banner is added when the
 * data context's IsBannerVisible is Visible; on unload, it is removed when that value is Hidden.
 * The data context is treated as a WorkflowVM when it is one, and is otherwise cast to
 * WorkflowEditViewModel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public static class CueBannerService
    {
        /// <summary>
        /// Defaults to an empty string; any object can serve as the banner content.
        /// </summary>
        public static readonly DependencyProperty CueBannerProperty = 
              DependencyProperty.RegisterAttached("CueBanner", typeof(object), typeof(CueBannerService),
               new FrameworkPropertyMetadata("", CueBannerPropertyChanged));

        public static object GetCueBanner(Grid control)
        {
            return control.GetValue(CueBannerProperty);
        }

        public static void SetCueBanner(Grid control, object value)
        {
            control.SetValue(CueBannerProperty, value);
        }

        static void CueBannerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Grid control = (Grid)d;
            // Nothing is shown here; the banner appears only when the grid next loads.
            control.Loaded += OnControlLoaded;
            control.Unloaded += OnControlUnloaded;

        }

        static void OnControlUnloaded(object sender, RoutedEventArgs e)
        {
            var grid = (Grid)sender;
            var dataContext = grid.DataContext;
            if (dataContext is WorkflowVM)
            {
                if (grid.DataContext != null && ((WorkflowVM)dataContext).IsBannerVisible == Visibility.Hidden)
                {
                    RemoveCueBanner(grid);
                }
            }
            else
            {
                if (grid.DataContext != null && ((WorkflowEditViewModel)dataContext).IsBannerVisible == Visibility.Hidden)
                {
                    RemoveCueBanner(grid);
                }
            }
        }

        static void OnControlLoaded(object sender, RoutedEventArgs e)
        {
            var grid = (Grid)sender;
            var dataContext = grid.DataContext;
            if (dataContext is WorkflowVM )
            {
                if (((WorkflowVM)dataContext).IsBannerVisible == Visibility.Visible)
                {
                    ShowCueBanner(grid);
                }
            }
            else
            {
                if (((WorkflowEditViewModel)dataContext).IsBannerVisible == Visibility.Visible)
                {
                    ShowCueBanner(grid);
                }
            }
        }

        public static void RemoveCueBanner(Grid control)
        {
            // Does nothing when the grid has no adorner layer or no adorners, and keeps adorners
            // of any other type.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(control);
            if (layer == null) return;
            Adorner[] adorners = layer.GetAdorners(control);
            if (adorners == null) return;

            foreach (Adorner adorner in adorners)
            {
                if (adorner is CueBannerAdorner)
                {
                    adorner.Visibility = Visibility.Hidden;
                    layer.Remove(adorner);
                }
            }
        }

        public static void ShowCueBanner(Grid control)
        {
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(control);
            if (layer == null) return;
            // Each call adds a new adorner, so showing twice without a removal in between stacks
            // two banners.
            layer.Add(new CueBannerAdorner(control, GetCueBanner(control)));

        }
    }

    class CueBannerAdorner : Adorner
    {
        readonly ContentPresenter contentPresenter;

        public CueBannerAdorner(UIElement adornedElement, object cueBanner)
            : base(adornedElement)
        {
            // The banner is not hit-testable, so clicks pass through it to the grid beneath.
            IsHitTestVisible = false;
            // The content is drawn at 70% opacity and offset by the grid's own left and top
            // margins.
            contentPresenter = new ContentPresenter()
            {
                Content = cueBanner,
                Opacity = 0.7,
                Margin = new Thickness(
                      Control.Margin.Left,
                      Control.Margin.Top,
                      0,
                      0)
            };            
        }

        Grid Control { get { return (Grid)AdornedElement; } }

        protected override Visual GetVisualChild(int index)
        {
            // The presenter is the only visual child, so the index is not checked.
            return contentPresenter;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            // The banner is measured at the grid's rendered size, takes that size, and then fills
            // whatever area it is arranged in.
            contentPresenter.Measure(Control.RenderSize);
            return Control.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            contentPresenter.Arrange(new Rect(finalSize));
            return finalSize;
        }
    }
}
