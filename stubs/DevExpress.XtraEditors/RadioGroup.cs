// Stand-in for the DevExpress radio group editor (DevExpress.XtraEditors.RadioGroup), a third-party
// library no registry serves: a Windows Forms Panel holding one RadioButton per item of
// Properties.Items, stacked top to bottom; SelectedIndex is the checked button, EditValue its item's Value.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class RadioGroup : Panel, BaseEdit
	{
		private readonly EditorLink<RepositoryItemRadioGroup> link;
		private int selectedIndex = -1;
		private bool filling;

		public RadioGroup()
		{
			BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			link = new EditorLink<RepositoryItemRadioGroup>(this, new RepositoryItemRadioGroup(), ApplyProperties);
			link.Apply();
		}

		public event EventHandler EditValueChanged;

		public event EventHandler SelectedIndexChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RepositoryItemRadioGroup Properties
		{
			get { return link.Item; }
		}

		RepositoryItem BaseEdit.Properties
		{
			get { return link.Item; }
		}

		[Bindable(true)]
		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				int index = value >= 0 && value < Properties.Items.Count ? value : -1;
				if(index == selectedIndex)
				{
					return;
				}
				selectedIndex = index;
				ShowSelection();
				OnSelectedIndexChanged(EventArgs.Empty);
			}
		}

		[Bindable(true)]
		public object EditValue
		{
			get { return selectedIndex >= 0 ? Properties.Items[selectedIndex].Value : null; }
			set
			{
				for(int i = 0; i < Properties.Items.Count; i++)
				{
					if(Equals(Properties.Items[i].Value, value))
					{
						SelectedIndex = i;
						return;
					}
				}
				SelectedIndex = -1;
			}
		}

		internal void AttachProperties(RepositoryItem item)
		{
			link.Attach((RepositoryItemRadioGroup)item);
		}

		protected virtual void OnSelectedIndexChanged(EventArgs e)
		{
			var handler = SelectedIndexChanged;
			if(handler != null)
			{
				handler(this, e);
			}
			link.RaiseEditValueChanged(EditValueChanged);
		}

		/// <summary>Makes one radio button per item, each filling an equal share of the height.</summary>
		private void ApplyProperties()
		{
			BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
			filling = true;
			SuspendLayout();
			foreach(Control control in Controls)
			{
				((RadioGroupItem)control.Tag).Changed -= OnItemChanged;
			}
			Controls.Clear();
			for(int i = 0; i < Properties.Items.Count; i++)
			{
				var item = Properties.Items[i];
				item.Changed -= OnItemChanged;
				item.Changed += OnItemChanged;
				var button = new RadioButton
				{
					Text = item.Description,
					Tag = item,
					Enabled = item.Enabled && !Properties.ReadOnly,
					AutoSize = false,
				};
				int index = i;
				button.CheckedChanged += (sender, e) =>
				{
					if(!filling && ((RadioButton)sender).Checked)
					{
						SelectedIndex = index;
					}
				};
				Controls.Add(button);
			}
			if(selectedIndex >= Properties.Items.Count)
			{
				selectedIndex = -1;
			}
			ShowSelection();
			LayoutButtons();
			ResumeLayout();
			filling = false;
		}

		private void OnItemChanged(object sender, EventArgs e)
		{
			foreach(Control control in Controls)
			{
				if(control.Tag == sender)
				{
					control.Enabled = ((RadioGroupItem)sender).Enabled && !Properties.ReadOnly;
				}
			}
		}

		private void ShowSelection()
		{
			bool wasFilling = filling;
			filling = true;
			for(int i = 0; i < Controls.Count; i++)
			{
				((RadioButton)Controls[i]).Checked = i == selectedIndex;
			}
			filling = wasFilling;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			LayoutButtons();
		}

		private void LayoutButtons()
		{
			if(Controls.Count == 0)
			{
				return;
			}
			var area = DisplayRectangle;
			int height = Math.Max(1, area.Height / Controls.Count);
			for(int i = 0; i < Controls.Count; i++)
			{
				Controls[i].SetBounds(area.Left + 2, area.Top + i * height, Math.Max(1, area.Width - 4), height);
			}
		}
	}
}
