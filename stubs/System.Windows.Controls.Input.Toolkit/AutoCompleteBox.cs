// Stand-in for the WPF Toolkit's AutoCompleteBox and RoutedPropertyChangingEventArgs<T> (the toolkit is not
// served here), written from the designer's callers (AutoCompleteControl, SelectListField, TaskForm): a
// text box whose drop-down lists the items of ItemsSource that begin with the typed text; choosing one
// sets SelectedItem and Text. Its template has the parts "Text" (the TextBox) and "Popup" (the drop-down:
// a Canvas whose second child Grid holds a Border, a Border and the ListBox), as AutoCompleteControl reads them.
using System.Collections;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;

namespace System.Windows.Controls
{
	[TemplatePart(Name = "Text", Type = typeof(TextBox))]
	[TemplatePart(Name = "Popup", Type = typeof(Popup))]
	public class AutoCompleteBox : Control
	{
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(AutoCompleteBox),
				new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((AutoCompleteBox)d).OnTextChanged()));
		public static readonly DependencyProperty SelectedItemProperty =
			DependencyProperty.Register("SelectedItem", typeof(object), typeof(AutoCompleteBox),
				new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
		public static readonly DependencyProperty IsDropDownOpenProperty =
			DependencyProperty.Register("IsDropDownOpen", typeof(bool), typeof(AutoCompleteBox), new FrameworkPropertyMetadata(false));
		public static readonly DependencyProperty ItemsSourceProperty =
			DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(AutoCompleteBox), new FrameworkPropertyMetadata(null));

		TextBox textPart;
		ListBox listPart;
		bool choosing;

		public AutoCompleteBox()
		{
			Template = CreateTemplate();
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public object SelectedItem
		{
			get { return GetValue(SelectedItemProperty); }
			set { SetValue(SelectedItemProperty, value); }
		}

		public bool IsDropDownOpen
		{
			get { return (bool)GetValue(IsDropDownOpenProperty); }
			set { SetValue(IsDropDownOpenProperty, value); }
		}

		public IEnumerable ItemsSource
		{
			get { return (IEnumerable)GetValue(ItemsSourceProperty); }
			set { SetValue(ItemsSourceProperty, value); }
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			textPart = GetTemplateChild("Text") as TextBox;
			var popup = GetTemplateChild("Popup") as Popup;
			listPart = null;
			if (popup != null && popup.Child is Canvas canvas && canvas.Children.Count > 1
				&& canvas.Children[1] is Grid grid && grid.Children.Count > 0
				&& grid.Children[0] is Border outer && outer.Child is Border inner)
				listPart = inner.Child as ListBox;
			if (listPart != null)
				listPart.MouseUp += (s, e) => Choose(listPart.SelectedItem);
		}

		/// <summary>Down moves into the drop-down, Enter takes its item, Escape closes it.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (listPart == null || e.Handled)
				return;
			switch (e.Key)
			{
				case Key.Down:
					if (IsDropDownOpen && listPart.SelectedIndex < listPart.Items.Count - 1)
						listPart.SelectedIndex++;
					e.Handled = true;
					break;
				case Key.Up:
					if (IsDropDownOpen && listPart.SelectedIndex > 0)
						listPart.SelectedIndex--;
					e.Handled = true;
					break;
				case Key.Enter:
					if (IsDropDownOpen && listPart.SelectedItem != null)
					{
						Choose(listPart.SelectedItem);
						e.Handled = true;
					}
					break;
				case Key.Escape:
					IsDropDownOpen = false;
					e.Handled = true;
					break;
			}
		}

		void Choose(object item)
		{
			if (item == null)
				return;
			choosing = true;
			SelectedItem = item;
			Text = item.ToString();
			choosing = false;
			IsDropDownOpen = false;
		}

		void OnTextChanged()
		{
			if (choosing || listPart == null)
				return;
			string text = Text ?? string.Empty;
			var matches = ItemsSource == null ? new object[0]
				: ItemsSource.Cast<object>().Where(i => i != null && i.ToString().StartsWith(text, StringComparison.CurrentCultureIgnoreCase)).ToArray();
			listPart.ItemsSource = matches;
			if (SelectedItem != null && SelectedItem.ToString() != text)
				SelectedItem = null;
			IsDropDownOpen = text.Length > 0 && matches.Length > 0;
		}

		static ControlTemplate CreateTemplate()
		{
			var root = new FrameworkElementFactory(typeof(Grid));

			var text = new FrameworkElementFactory(typeof(TextBox), "Text");
			text.SetBinding(TextBox.TextProperty, new Binding("Text") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
			root.AppendChild(text);

			var popup = new FrameworkElementFactory(typeof(Popup), "Popup");
			popup.SetBinding(Popup.IsOpenProperty, new Binding("IsDropDownOpen") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
			var canvas = new FrameworkElementFactory(typeof(Canvas));
			canvas.AppendChild(new FrameworkElementFactory(typeof(Canvas)));
			var grid = new FrameworkElementFactory(typeof(Grid));
			var outer = new FrameworkElementFactory(typeof(Border));
			var inner = new FrameworkElementFactory(typeof(Border));
			inner.AppendChild(new FrameworkElementFactory(typeof(ListBox)));
			outer.AppendChild(inner);
			grid.AppendChild(outer);
			canvas.AppendChild(grid);
			popup.AppendChild(canvas);
			root.AppendChild(popup);

			return new ControlTemplate(typeof(AutoCompleteBox)) { VisualTree = root };
		}
	}

	/// <summary>The event data of a property change that can still be cancelled.</summary>
	public class RoutedPropertyChangingEventArgs<T> : RoutedEventArgs
	{
		public RoutedPropertyChangingEventArgs(DependencyProperty property, T oldValue, T newValue, bool isCancelable)
		{
			Property = property;
			OldValue = oldValue;
			NewValue = newValue;
			IsCancelable = isCancelable;
		}

		public DependencyProperty Property { get; private set; }
		public T OldValue { get; private set; }
		public T NewValue { get; set; }
		public bool IsCancelable { get; private set; }
		/// <summary>
		/// In this stub Cancel can be set to true even when IsCancelable is false. The toolkit's
		/// class throws InvalidOperationException in that case.
		/// </summary>
		public bool Cancel { get; set; }
	}
}
