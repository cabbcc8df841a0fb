// Part of the stand-in for the DevExpress editors library (DevExpress.XtraEditors): ties an editor to
// the repository item it shows, applying the item's settings to the editor's Windows Forms control
// whenever they change, and raising the item's events with the editor as sender.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>The editor calls Apply once its own fields are set up.</summary>
	internal sealed class EditorLink<TItem> where TItem : RepositoryItem
	{
		private readonly Control owner;
		private readonly Action apply;
		private TItem item;

		public EditorLink(Control owner, TItem item, Action apply)
		{
			this.owner = owner;
			this.apply = apply;
			this.item = item;
			item.PropertiesChanged += OnPropertiesChanged;
			owner.Disposed += (sender, e) => this.item.PropertiesChanged -= OnPropertiesChanged;
		}

		public TItem Item
		{
			get { return item; }
		}

		public void Attach(TItem newItem)
		{
			if(item != null)
			{
				item.PropertiesChanged -= OnPropertiesChanged;
			}
			item = newItem;
			item.PropertiesChanged += OnPropertiesChanged;
			Apply();
		}

		public void Apply()
		{
			if(!item.IsLoading)
			{
				item.ApplyTo(owner);
				apply();
			}
		}

		/// <summary>Raises the editor's own handler and then the item's, both with the editor as sender.</summary>
		public void RaiseEditValueChanged(EventHandler handler)
		{
			if(handler != null)
			{
				handler(owner, EventArgs.Empty);
			}
			item.RaiseEditValueChanged(owner, EventArgs.Empty);
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			Apply();
		}
	}
}
