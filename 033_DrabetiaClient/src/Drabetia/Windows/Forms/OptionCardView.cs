using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace DrabeTia.Windows.Forms
{
    /// <summary>
    /// Shows option pages as cards: a list of the titles of the enabled pages and, beside it, the
    /// selected page under its title and description. Filter narrows the list to the pages
    /// whose controls match a search. The views of the pages are hosted once initialization ends,
    /// as the designer assigns them after adding the pages.
    /// </summary>
    public partial class OptionCardView : XtraUserControl, ISupportInitialize
    {
        private readonly Collection<OptionView> optionViews = new Collection<OptionView>();
        private OptionView selectedCard;
        private bool initializing;

        public OptionCardView()
        {
            this.InitializeComponent();
        }

        public OptionCardView(IContainer container)
            : this()
        {
            container.Add(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<OptionView> OptionViews
        {
            get { return this.optionViews; }
        }

        /// <summary>
        /// The page shown. Null shows none.
        /// </summary>
        [Browsable(false)]
        public OptionView SelectedCard
        {
            get
            {
                return this.selectedCard;
            }
            set
            {
                if (this.selectedCard != null && this.selectedCard.View is Control)
                {
                    ((Control)this.selectedCard.View).Visible = false;
                }

                this.selectedCard = value;
                this.labelControlTitle.Text = value == null ? string.Empty : value.Text;
                this.labelControlDescription.Text = value == null ? string.Empty : value.Description;
                if (value != null && value.View is Control)
                {
                    ((Control)value.View).Visible = true;
                }

                if (!ReferenceEquals(this.listBoxControlCards.SelectedItem, value))
                {
                    this.listBoxControlCards.SelectedItem = value;
                }
            }
        }

        /// <summary>
        /// Lists only the enabled pages whose view matches the query (all of them for an empty
        /// query); when the shown page drops out, the first listed page is shown.
        /// </summary>
        public void Filter(string query)
        {
            var shown = this.optionViews.Where(card => card.Enabled
                && (string.IsNullOrEmpty(query) || (card.View != null && card.View.Filter(query)))).ToList();

            this.listBoxControlCards.Items.Clear();
            foreach (OptionView card in shown)
            {
                this.listBoxControlCards.Items.Add(card);
            }

            if (!shown.Contains(this.selectedCard))
            {
                this.SelectedCard = shown.FirstOrDefault();
            }
            else
            {
                this.listBoxControlCards.SelectedItem = this.selectedCard;
            }
        }

        public void BeginInit()
        {
            this.initializing = true;
        }

        public void EndInit()
        {
            if (!this.initializing)
            {
                return;
            }

            this.initializing = false;
            foreach (OptionView card in this.optionViews)
            {
                Control view = card.View as Control;
                if (view != null && view.Parent != this.panelControlView)
                {
                    view.Visible = false;
                    view.Location = new System.Drawing.Point(0, 0);
                    this.panelControlView.Controls.Add(view);
                }
            }

            OptionView first = this.selectedCard ?? this.optionViews.FirstOrDefault(card => card.Enabled);
            this.selectedCard = null;
            this.Filter(string.Empty);
            this.SelectedCard = first;
        }

        /// <summary>
        /// A view whose handle was made before this panel had one (the options dialog makes one early) is put
        /// into the panel again, so that its window is a child of the panel's.
        /// </summary>
        private void panelControlView_HandleCreated(object sender, EventArgs e)
        {
            foreach (Control view in this.panelControlView.Controls.Cast<Control>().Where(view => view.IsHandleCreated).ToList())
            {
                this.panelControlView.Controls.Remove(view);
                this.panelControlView.Controls.Add(view);
            }
        }

        private void listBoxControlCards_SelectedIndexChanged(object sender, EventArgs e)
        {
            OptionView card = this.listBoxControlCards.SelectedItem as OptionView;
            if (card != null && !ReferenceEquals(card, this.selectedCard))
            {
                this.SelectedCard = card;
            }
        }
    }
}
