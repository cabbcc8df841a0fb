// Stand-in for the DevExpress editor settings (DevExpress.XtraEditors.Repository.RepositoryItem), a
// third-party library no registry serves. A repository item carries an editor's settings: an editor
// shows its own in Properties, and a grid column or bar item makes editors from one with CreateEditor.
// Editors raise the item's events with themselves as sender; every change raises PropertiesChanged so
// the editors showing the item apply it to their Windows Forms control.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	[ToolboxItem(false)]
	public class RepositoryItem : Component, ISupportInitialize
	{
		private bool readOnly;
		private BorderStyles borderStyle;
		private int initCount;

		public RepositoryItem()
		{
			Appearance = new AppearanceObject();
			Appearance.Changed += (sender, e) => OnPropertiesChanged();
			DisplayFormat = new FormatInfo();
			EditFormat = new FormatInfo();
			AutoHeight = true;
		}

		/// <summary>Raised when a setting changes (after EndInit when inside BeginInit/EndInit).</summary>
		public event EventHandler PropertiesChanged;

		/// <summary>Raised by an editor of this item when its value changes; the sender is the editor.</summary>
		public event EventHandler EditValueChanged;

		/// <summary>Raised by an editor of this item when it is clicked; the sender is the editor.</summary>
		public event EventHandler Click;

		/// <summary>Asked for the text shown for a value (GetDisplayText).</summary>
		public event CustomDisplayTextEventHandler CustomDisplayText;

		public string Name { get; set; }

		public object Tag { get; set; }

		public string AccessibleName { get; set; }

		public string AccessibleDescription { get; set; }

		public bool AutoHeight { get; set; }

		public AppearanceObject Appearance { get; private set; }

		public FormatInfo DisplayFormat { get; private set; }

		public FormatInfo EditFormat { get; private set; }

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; OnPropertiesChanged(); }
		}

		public BorderStyles BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; OnPropertiesChanged(); }
		}

		/// <summary>Whether BeginInit has been called without its EndInit.</summary>
		public bool IsLoading
		{
			get { return initCount > 0; }
		}

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if(initCount > 0 && --initCount == 0)
			{
				OnPropertiesChanged();
			}
		}

		/// <summary>A new editor showing this item's settings, for a grid cell or a bar.</summary>
		public virtual BaseEdit CreateEditor()
		{
			var edit = new TextEdit();
			edit.AttachProperties(this);
			return edit;
		}

		/// <summary>The text shown for a value: DisplayFormat applied, then CustomDisplayText asked.</summary>
		public virtual string GetDisplayText(object editValue)
		{
			return RaiseCustomDisplayText(editValue, DisplayFormat.GetDisplayText(editValue));
		}

		protected internal string RaiseCustomDisplayText(object editValue, string displayText)
		{
			var handler = CustomDisplayText;
			if(handler == null)
			{
				return displayText;
			}
			var args = new CustomDisplayTextEventArgs(editValue, displayText);
			handler(this, args);
			return args.DisplayText;
		}

		protected internal void OnPropertiesChanged()
		{
			if(IsLoading)
			{
				return;
			}
			var handler = PropertiesChanged;
			if(handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		protected internal void RaiseEditValueChanged(object editor, EventArgs e)
		{
			var handler = EditValueChanged;
			if(handler != null)
			{
				handler(editor, e);
			}
		}

		protected internal void RaiseClick(object editor, EventArgs e)
		{
			var handler = Click;
			if(handler != null)
			{
				handler(editor, e);
			}
		}

		/// <summary>Puts the common settings on a Windows Forms control.</summary>
		protected internal virtual void ApplyTo(Control control)
		{
			AppearanceHelper.Apply(control, Appearance);
			if(AccessibleName != null)
			{
				control.AccessibleName = AccessibleName;
			}
			if(AccessibleDescription != null)
			{
				control.AccessibleDescription = AccessibleDescription;
			}
		}
	}
}
