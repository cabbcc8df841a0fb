/*
 * A tooltip that writes TooltipMessage into the "ToolTipInnerTextBlock" part of its template when
 * the template is applied.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer.Controls
{
    public class ValidationErrorTooltip : ToolTip
    {
        public string TooltipMessage { get; set; }
        public TextBlock ToolTipTextBox
        {
            get
            {
                return GetTemplateChild("ToolTipInnerTextBlock") as TextBlock;
            }
            // The setter ignores its value; the getter looks the part up again on each read.
            set { }
        }

        public ValidationErrorTooltip()
            : base()
        {
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ToolTipTextBox = GetTemplateChild("ToolTipInnerTextBlock") as TextBlock;
            // Without the part, or with an empty message, the template's text is left untouched.
            if (ToolTipTextBox != null && !string.IsNullOrEmpty(TooltipMessage))
            {
                ToolTipTextBox.Text = TooltipMessage;
            }

        }
    }
}
