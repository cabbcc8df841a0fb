// Stand-in for the DevExpress text editors (DevExpress.XtraEditors.TextEdit, MemoEdit, RichTextEdit), a
// third-party library no registry serves: a TextEdit is a Windows Forms TextBox whose EditValue is its
// text, with its settings in Properties (read only, maximum length, mask, appearance).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class TextEdit : TextBox, BaseEdit
	{
		private readonly EditorLink<RepositoryItemTextEdit> link;
		private string lastValidText = string.Empty;

		public TextEdit()
		{
			link = new EditorLink<RepositoryItemTextEdit>(this, CreateRepositoryItem(), ApplyProperties);
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemTextEdit Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		[Bindable(true)]
		public virtual object EditValue
		{
			get { return Text; }
			set { Text = value == null || value is DBNull ? string.Empty : Convert.ToString(value); }
		}

		public IStyleController StyleController { get; set; }

		protected virtual RepositoryItemTextEdit CreateRepositoryItem()
		{
			return new RepositoryItemTextEdit();
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemTextEdit)item);
		}

		protected virtual void ApplyProperties()
		{
			ReadOnly = Properties.ReadOnly;
			MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
			HideSelection = Properties.HideSelection;
			if(Properties.BorderStyle == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder)
			{
				BorderStyle = System.Windows.Forms.BorderStyle.None;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if(link == null)
			{
				return;
			}
			if(!Focused)
			{
				lastValidText = Text;
			}
			OnEditValueChanged();
		}

		/// <summary>Raises EditValueChanged, and the item's EditValueChanged with this editor as sender.</summary>
		protected virtual void OnEditValueChanged()
		{
			link.RaiseEditValueChanged(EditValueChanged);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Properties.RaiseClick(this, e);
		}

		/// <summary>With ValidateOnEnterKey, Enter checks the value as leaving the editor does.</summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if(e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey && !Multiline)
			{
				var args = new CancelEventArgs();
				OnValidating(args);
				if(!args.Cancel)
				{
					OnValidated(EventArgs.Empty);
				}
			}
		}

		/// <summary>A text that doesn't fit the mask is put back to the last text that did.</summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			if(!Properties.Mask.IsMatch(Text))
			{
				Text = lastValidText;
			}
			base.OnValidating(e);
		}

		protected override void OnValidated(EventArgs e)
		{
			lastValidText = Text;
			base.OnValidated(e);
		}
	}

	public class MemoEdit : TextEdit
	{
		public MemoEdit()
		{
			Multiline = true;
			AcceptsReturn = true;
			ScrollBars = ScrollBars.Vertical;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMemoEdit Properties
		{
			get { return (RepositoryItemMemoEdit)base.Properties; }
		}

		protected override RepositoryItemTextEdit CreateRepositoryItem()
		{
			return new RepositoryItemMemoEdit();
		}
	}

	/// <summary>A rich text editor: a Windows Forms RichTextBox whose EditValue is its RTF.</summary>
	public class RichTextEdit : RichTextBox, BaseEdit
	{
		private readonly EditorLink<RepositoryItemRichTextEdit> link;

		public RichTextEdit()
		{
			link = new EditorLink<RepositoryItemRichTextEdit>(this, new RepositoryItemRichTextEdit(), ApplyProperties);
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		public RepositoryItemRichTextEdit Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		public object EditValue
		{
			get { return Rtf; }
			set
			{
				string text = value == null || value is DBNull ? string.Empty : Convert.ToString(value);
				if(text.StartsWith(@"{\rtf", StringComparison.Ordinal))
				{
					Rtf = text;
				}
				else
				{
					Text = text;
				}
			}
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemRichTextEdit)item);
		}

		private void ApplyProperties()
		{
			ReadOnly = Properties.ReadOnly;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if(link != null)
			{
				link.RaiseEditValueChanged(EditValueChanged);
			}
		}
	}
}
