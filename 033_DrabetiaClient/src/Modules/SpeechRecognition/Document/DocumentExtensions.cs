/*
 * Strips locally set language and colour values from a WPF FlowDocument and then gives the whole
 * document the language of the current keyboard input. Typed overloads walk each sibling chain
 * recursively and step into paragraph inlines, section blocks and list items. Once the local
 * values are cleared, the elements inherit the language set on the document.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Markup;

namespace DrabeTia.Client.Modules.SpeechRecognition.Document
{
    internal static class DocumentExtensions
    {
        public static void Normalize(this FlowDocument document)
        {
            // CurrentInputLanguage is a CultureInfo, and its IETF tag, such as "en-US", is what
            // XmlLanguage accepts.
            var ci = InputLanguageManager.Current.CurrentInputLanguage;
            var language = XmlLanguage.GetLanguage(ci.IetfLanguageTag);

            // FirstBlock is typed Block, so this calls the Block overload directly. Clearing comes
            // first, so the language set next is the one the elements inherit.
            Normalize(document.Blocks.FirstBlock);
            document.Language = language;
        }

        public static void Normalize(DependencyObject dependencyObject)
        {
            if (dependencyObject == null)
                return;

            // UnsetValue clears the local value, which lets the property fall back to its
            // inherited value.
            dependencyObject.SetValue(FrameworkElement.LanguageProperty, DependencyProperty.UnsetValue);

            // Dispatches to the typed overload.
            if (dependencyObject is Block)
            {
                Normalize((Block)dependencyObject);
            }
            else if (dependencyObject is Inline)
            {
                Normalize((Inline)dependencyObject);
            }
            else if (dependencyObject is ListItem)
            {
                Normalize((ListItem)dependencyObject);
            }
        }

        public static void Normalize(Block block)
        {
            if (block == null)
                return;

            // The Block overload clears only the language; colours are cleared on inlines and list
            // items.
            block.SetValue(FrameworkElement.LanguageProperty, DependencyProperty.UnsetValue);
            if (block is Paragraph)
            {
                // Only the paragraph's top-level inline chain is visited, through NextInline;
                // children of span-like inlines are not entered.
                Normalize(((Paragraph)block).Inlines.FirstInline);
            }
            else if (block is Section)
            {
                Normalize(((Section)block).Blocks.FirstBlock);
            }
            else if (block is List)
            {
                Normalize(((List)block).ListItems.FirstListItem);
            }

            // Handles the next sibling by recursion instead of a loop, so stack depth grows with
            // the number of sibling blocks.
            Normalize(block.NextBlock);
        }

        public static void Normalize(Inline inline)
        {
            if (inline == null)
            {
                return;
            }

            // Inlines also lose their local foreground and background values, which removes any
            // per-word colouring.
            inline.SetValue(FrameworkElement.LanguageProperty, DependencyProperty.UnsetValue);
            inline.SetValue(TextElement.ForegroundProperty, DependencyProperty.UnsetValue);
            inline.SetValue(TextElement.BackgroundProperty, DependencyProperty.UnsetValue);

            Normalize(inline.NextInline);
        }

        private static void Normalize(ListItem item)
        {
            if (item == null)
            {
                return;
            }

            item.SetValue(FrameworkElement.LanguageProperty, DependencyProperty.UnsetValue);
            item.SetValue(TextElement.ForegroundProperty, DependencyProperty.UnsetValue);
            item.SetValue(TextElement.BackgroundProperty, DependencyProperty.UnsetValue);

            // Moves along the sibling items only; the blocks inside each item are not visited.
            Normalize(item.NextListItem);
        }
    }
}
