/*
 * Holds the state of the correction editor that a view binds to: the FlowDocument under correction
 * and display settings such as font, highlight brushes, spell check and undo/redo flags. Each
 * setter raises PropertyChanged only when the value actually differs. Assigning Document hooks a
 * content-change handler that sets HasUnsavedChanges. Undo and Redo route application commands to
 * CommandTarget. GetContents and Save export through CopyToStream as plain text or RTF, while
 * SaveXaml serialises the whole document object.
 */
namespace DrabeTia.Client.Modules.SpeechRecognition.Models
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Input;
	using System.Windows.Markup;
	using System.Windows.Media;
	using System.Xml;

	using Document;

	using Views;

	using Drabetia.Dictation.Client.Shared.Models;

	using DataFormats = System.Windows.DataFormats;

	public class SpeechCorrectionModel : INotifyPropertyChanged
	{
		/// <summary>
		/// These defaults are applied in the constructor, so both highlight brushes start non-null.
		/// </summary>
		internal static readonly SolidColorBrush DefaultHighlightBackground = Brushes.Aquamarine;

		internal static readonly SolidColorBrush DefaultHighlightForeground = Brushes.Black;

		private double audioPosition;

		private FlowDocument document;

		private int fontSize;

		private bool hasUnsavedChanges;

		private bool isSpellCheckEnabled;

		private bool isUndoEnabled;

		private bool isRedoEnabled;

		private SolidColorBrush highlightBackground;

		private SolidColorBrush highlightForeground;

		private string fontFamily;

		private bool isCorrectionDataMissing;

		private CultureInfo language;

		public event PropertyChangedEventHandler PropertyChanged;

		public event EventHandler<WordClickedEventArgs> WordClicked;

		public SpeechCorrectionModel()
		{
			this.HighlightBackground = DefaultHighlightBackground;
			this.HighlightForeground = DefaultHighlightForeground;

			// CopyToStream sets this same value while it exports, then restores the previous one.
			this.AudioPosition = -1;
			// The initial language follows the keyboard input language active when the model is
			// created.
			this.Language = LanguageHelper.GetInputLanguage(InputLanguageManager.Current.CurrentInputLanguage);
			// The handler calls Normalize on the document once Document has been set; before that
			// a change of input language does nothing.
			InputLanguageManager.Current.InputLanguageChanged += this.Current_InputLanguageChanged;
		}

		private void Current_InputLanguageChanged(object sender, InputLanguageEventArgs e)
		{
			// Document may not be assigned yet when the language changes, hence the null check.
			if (this.document != null) this.document.Normalize();
		}

		/// <summary>
		/// This handler dereferences document without a check, so it requires Document to be set
		/// first.
		/// </summary>
		private void OnApplicationCultureChanged(CultureInfo culture)
		{
			this.document.Normalize();
		}

		public double AudioPosition
		{
			get
			{
				return this.audioPosition;
			}
			set
			{
				if (value.Equals(this.audioPosition)) return;
				this.audioPosition = value;
				this.OnPropertyChanged("AudioPosition");
			}
		}

		public FlowDocument Document
		{
			get
			{
				return this.document;
			}
			set
			{
				// The value must not be null, because Equals is called on it. Any later edit to
				// the new document's content raises the handler, which sets HasUnsavedChanges to
				// true.
				if (value.Equals(this.document)) return;
				this.document = value;
				new TextRange(this.document.ContentStart, this.document.ContentEnd).Changed += (sender, e) => this.HasUnsavedChanges = true;
				this.OnPropertyChanged("Document");
			}
		}

		public CultureInfo Language
		{
			get
			{
				return this.language;
			}
			set
			{
				// Null is not accepted here either. Both names are raised so that bindings on
				// either language form refresh together.
				if (value.Equals(this.language)) return;
				this.language = value;
				this.OnPropertyChanged("Language");
				this.OnPropertyChanged("XmlLanguage");
			}
		}

		public bool IsSpellCheckEnabled
		{
			get
			{
				return this.isSpellCheckEnabled;
			}
			set
			{
				if (this.isSpellCheckEnabled == value) return;
				this.isSpellCheckEnabled = value;
				this.OnPropertyChanged("IsSpellCheckEnabled");
			}
		}

		public int FontSize
		{
			get
			{
				return this.fontSize;
			}
			set
			{
				if (value == this.fontSize) return;
				this.fontSize = value;
				this.OnPropertyChanged("FontSize");
			}
		}

		public bool HasUnsavedChanges
		{
			get
			{
				return this.hasUnsavedChanges;
			}
			set
			{
				if (value == this.hasUnsavedChanges) return;
				this.hasUnsavedChanges = value;
				this.OnPropertyChanged("HasUnsavedChanges");
			}
		}

		public bool IsUndoEnabled
		{
			get
			{
				return this.isUndoEnabled;
			}
			set
			{
				if (value == this.isUndoEnabled) return;
				this.isUndoEnabled = value;
				this.OnPropertyChanged("IsUndoEnabled");
			}
		}

		public bool IsRedoEnabled
		{
			get
			{
				return this.isRedoEnabled;
			}
			set
			{
				if (value == this.isRedoEnabled) return;
				this.isRedoEnabled = value;
				this.OnPropertyChanged("IsRedoEnabled");
			}
		}

		public RichTextBox CommandTarget { get; set; }

		public SolidColorBrush HighlightBackground
		{
			get
			{
				return this.highlightBackground;
			}
			set
			{
				// The static Equals accepts null on either side, so a null brush can be assigned
				// without throwing.
				if (Equals(value, this.highlightBackground)) return;
				this.highlightBackground = value;
				this.OnPropertyChanged("HighlightBackground");
			}
		}

		public SolidColorBrush HighlightForeground
		{
			get
			{
				return this.highlightForeground;
			}
			set
			{
				if (Equals(value, this.highlightForeground)) return;
				this.highlightForeground = value;
				this.OnPropertyChanged("HighlightForeground");
			}
		}

		public bool IsMouseNavigationEnabled { get; set; }

		public string FontFamily
		{
			get
			{
				return this.fontFamily;
			}
			set
			{
				if (string.Equals(this.fontFamily, value)) return;
				this.fontFamily = value;

				this.OnPropertyChanged("FontFamily");
			}
		}

		public bool IsCorrectionDataMissing
		{
			get
			{
				return this.isCorrectionDataMissing;
			}
			set
			{
				if (this.isCorrectionDataMissing == value) return;
				this.isCorrectionDataMissing = value;
				this.OnPropertyChanged("IsCorrectionDataMissing");
			}
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public void OnWordClicked(WordClickedEventArgs args)
		{
			// The handler is copied to a local first, so an unsubscribe between the check and the
			// call cannot leave a null delegate.
			var handler = this.WordClicked;
			if (handler != null) handler(this, args);
		}

		private void CopyToStream(Stream stream, string format)
		{
			// The position is saved, reset while exporting, and restored afterwards. The
			// document-level foreground and background local values are also cleared, so those
			// colours are not written into the output.
			var previousState = this.AudioPosition;
			this.AudioPosition = -1;

			var range = new TextRange(
				this.document.ContentStart, this.document.ContentEnd);

			this.document.SetValue(TextElement.ForegroundProperty, DependencyProperty.UnsetValue);
			this.document.SetValue(TextElement.BackgroundProperty, DependencyProperty.UnsetValue);
			range.Save(stream, format);

			this.AudioPosition = previousState;
		}

		public void Undo()
		{
			// With a null CommandTarget, a routed command targets the element that has keyboard
			// focus.
			ApplicationCommands.Undo.Execute(null, this.CommandTarget);
		}

		public void Redo()
		{
			ApplicationCommands.Redo.Execute(null, this.CommandTarget);
		}

		public string GetContents()
		{
			using (var stream = new MemoryStream())
			{
				this.CopyToStream(stream, DataFormats.Text);
				// The stream bytes are decoded as UTF-8 to produce the returned string.
				return Encoding.UTF8.GetString(stream.ToArray());
			}
		}

		public void Save(string path)
		{
			// FileMode.Create truncates an existing file, and FileShare.Read lets other readers
			// open it while it is written.
			using (var stream = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.Read))
				this.CopyToStream(stream, DataFormats.Rtf);
		}

		internal void SaveXaml(string filename)
		{
			var settings = new XmlWriterSettings
							{
								Encoding = Encoding.UTF8
							};

			using (var stream = File.Open(filename, FileMode.Create, FileAccess.Write, FileShare.Read))
			using (var writer = XmlWriter.Create(stream, settings))
			{
				// Unlike CopyToStream, this neither clears the document brushes nor resets
				// AudioPosition before writing.
				XamlWriter.Save(this.document, writer);
			}
		}
	}
}
