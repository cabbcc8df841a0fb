/*
 * A text box bound two-way to a DecisionField's Value, whose maximum length is taken from the
 * field's AdditionalParameter. When a field mask is set, losing focus or applying the template
 * checks the text against the mask's regular expression. The result switches the background of
 * contentElement and the tooltip on ValidationErrorElement between a valid state and an error
 * state. Both of those are public fields that stay null unless assigned, and while they are null
 * the checks change nothing on screen. The box's width is capped to the parent StackPanel whenever
 * either of them resizes.
 */
using RalviVik.Bpw.DataContracts.TaskList;
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class TextFieldControl : TextBox
    {
        public Border ValidationErrorElement;
        public bool resize;
        public ScrollViewer contentElement;

        public TextFieldControl(DecisionField field, int tabindex, bool resize = true)
        {
            Style = Application.Current.Resources["TextBoxBaseStyle"] as Style;
            this.resize = resize;

            TabIndex = tabindex;
            VerticalAlignment = VerticalAlignment.Stretch;
            HorizontalAlignment = HorizontalAlignment.Stretch;
            VerticalContentAlignment = VerticalAlignment.Center;
            HorizontalContentAlignment = HorizontalAlignment.Left;

            Binding TextBinding = new Binding { Path = new PropertyPath("Value"), Mode = BindingMode.TwoWay };

            if (field.Value != null)
            {
                // An over-long value is cut to the limit before binding, e.g. a limit of 5 and the
                // value "abcdefgh" give "abcde"; AdditionalParameter must parse as an integer or
                // the constructor throws.
                if (field.Value.ToString().Length > int.Parse(field.AdditionalParameter.ToString()))
                {
                    field.Value = field.Value.ToString().Substring(0, int.Parse(field.AdditionalParameter.ToString()));
                }
            }

            bool tooltip = field.HasValidationError;

            MaxLength = int.Parse(field.AdditionalParameter.ToString());
            TextWrapping = TextWrapping.NoWrap;

            DataContext = field;
            SetBinding(TextProperty, TextBinding);
            Margin = new Thickness(0, 6, 0, 6);
            Width = Double.NaN;

            SizeChanged += TextFieldControl_SizeChanged;
        }

        void TextFieldControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (Parent is StackPanel)
            {
                // MaxWidth follows the parent panel, e.g. a 200-pixel panel allows 203.
                MaxWidth = (Parent as StackPanel).ActualWidth + 3;
            }
        }

        void Content_Resized(object sender, EventArgs e)
        {

            // Required Resizing for this sort of custom control
            if (Parent is StackPanel)
            {
                UserControl content = sender as UserControl;
                double contentWidthAfterResized = content.ActualWidth;
                // The width is derived from the resized content, e.g. 1400 pixels gives 400 and
                // then 800; with a 200-pixel first column, 800 - 200 - 28 = 572, which is over
                // 180, so MaxWidth becomes 572, while a result of 180 or less leaves MaxWidth
                // unchanged.
                double expSize = (contentWidthAfterResized / 3.5);
                double maxSize = 2 * expSize;
                // Assumes the parent panel sits in a Grid whose first child is a StackPanel, and
                // uses that child's width as the column width.
                double columnWidth = ((((Parent as StackPanel).Parent as Grid).Children[0] as StackPanel).ActualWidth);
                // Only shrink the control if it is greater than minimum set
                if (resize && ((maxSize - columnWidth - 28) > 180))
                {
                    MaxWidth = (maxSize - columnWidth - 28);
                }

            }
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            base.OnLostFocus(e);
            changeContentElementBackground();

        }
        private void changeContentElementBackground()
        {
            DecisionField field = DataContext as DecisionField;
            if (contentElement != null)
            {
                // Only masked fields are checked; with no mask or an empty mask GUID the
                // background is left as it is.
                if (field.FieldMask != null && field.FieldMask.FieldMaskGuid != Guid.Empty)
                {
                    string validation = this.Text;
                    if (!string.IsNullOrEmpty(validation))
                    {
                        Regex rgx = new Regex(field.FieldMask.RegularExpression);
                        if (rgx.IsMatch(validation))
                        {
                            string validatedString = rgx.Match(validation).Value;
                            // The first match must equal the whole text, so a partial match fails:
                            // with the pattern \d+ and the text "12a" the match is "12", which
                            // differs, so the error state is shown.
                            if (validation.Equals(validatedString))
                            {
                                closeToolTip(false);
                                contentElement.Background = new SolidColorBrush(Colors.White);
                                return;
                            }
                        }
                        openToolTip();
                        contentElement.Background = new SolidColorBrush(Color.FromArgb(255, 253, 184, 19));
                        return;
                    }
                    // Empty text counts as valid and clears the error state.
                    closeToolTip(false);
                    contentElement.Background = new SolidColorBrush(Colors.White);
                }

            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            RefreshContent();

            changeContentElementBackground();


            DecisionField field = DataContext as DecisionField;
            // A field already flagged with a validation error opens its tooltip even when the mask
            // check passed.
            if (field.HasValidationError)
            {
                openToolTip();
            }

            // Hooking the parent panel's SizeChanged keeps MaxWidth in step when the panel
            // resizes, not only when the box does.
            if (Parent is StackPanel)
            {
                (Parent as StackPanel).SizeChanged += TextFieldControl_SizeChanged;
            }
        }

        public void RefreshContent()
        {
        }
        public void closeToolTip(bool isCallDestroy)
        {
            if (ValidationErrorElement != null)
            {
                ToolTip tt = ValidationErrorElement.GetValue(ToolTipService.ToolTipProperty) as ToolTip;
                if (tt != null)
                {
                    tt.IsOpen = false;
                    tt.Opacity = 0;
                }
            }
            // Passing true also drops the element reference, so later open and close calls do
            // nothing.
            if (isCallDestroy)
            {
                ValidationErrorElement = null;
            }
        }

        private void openToolTip()
        {
            DecisionField field = DataContext as DecisionField;
            if (ValidationErrorElement != null)
            {
                ValidationErrorTooltip tt = ValidationErrorElement.GetValue(ToolTipService.ToolTipProperty) as ValidationErrorTooltip;
                if (tt != null)
                {
                    // The message is read from the field mask, so FieldMask has to be set whenever
                    // a tooltip is shown.
                    tt.TooltipMessage = field.FieldMask.ErrorText;
                    tt.Opacity = 1;
                    tt.IsOpen = true;
                }
            }
        }
    }
}
