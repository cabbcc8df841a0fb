/*
 * Shows an update prompt that compares a local and a server version. The labels and the visibility
 * of two message labels are data-bound through a BindingSource to the UpdateAvailableModel
 * assigned via Model. The Yes and No buttons carry WinForms dialog results, which close a modal
 * dialog. The explicit interface ShowDialog overloads translate those results into the core
 * DialogResult through DialogResultAdapter.
 */
namespace DrabeTia.Client.Modules.AutoUpdate.Views
{
    using System.ComponentModel;
    using System.Windows.Forms;

    using DrabeTia.Client.Modules.AutoUpdate.Models;
    using DrabeTia.Client.Modules.Helpers;

    using Drabetia.Dictation.Core.Views;

    using DevExpress.Utils;
    using DevExpress.XtraEditors;

    using DialogResult = Drabetia.Dictation.Core.Views.DialogResult;

    public class UpdateAvailableView : XtraForm, IUpdateAvailableView
    {
        private readonly DialogResultAdapter dialogResultAdapter;

        private IContainer components;
        private BindingSource bindingSource;
        private LabelControl localVersionLabel;
        private LabelControl serverVersionLabel;
        private LabelControl localVersion;
        private LabelControl serverVersion;
        private LabelControl optionalUpdateMessage;
        private SimpleButton yesButton;
        private SimpleButton noButton;
        private LabelControl mandatoryUpdateMessage;

        public UpdateAvailableView()
        {
            this.dialogResultAdapter = new DialogResultAdapter();

            this.InitializeComponent();
        }

        /// <summary>
        /// The getter returns null until a model is assigned, because InitializeComponent sets
        /// DataSource to the Type object rather than an instance, and the as cast fails on a Type.
        /// Assigning a model rebinds every bound label at once.
        /// </summary>
        public UpdateAvailableModel Model
        {
            get
            {
                return this.bindingSource.DataSource as UpdateAvailableModel;
            }
            set
            {
                this.bindingSource.DataSource = value;
            }
        }

        /// <summary>
        /// The Yes and No buttons end the modal loop with Yes or No, and the adapter maps that
        /// WinForms value onto the core enum callers of IDialogView expect.
        /// </summary>
        DialogResult Drabetia.Dictation.Core.Views.IDialogView<UpdateAvailableModel, IWin32Window>.ShowDialog()
        {
            return this.dialogResultAdapter.Convert(this.ShowDialog());
        }

        DialogResult Drabetia.Dictation.Core.Views.IDialogView<UpdateAvailableModel, IWin32Window>.ShowDialog(IWin32Window owner)
        {
            return this.dialogResultAdapter.Convert(this.ShowDialog(owner));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdateAvailableView));
            this.localVersionLabel = new LabelControl();
            this.serverVersionLabel = new LabelControl();
            this.localVersion = new LabelControl();
            this.bindingSource = new BindingSource(this.components);
            this.serverVersion = new LabelControl();
            this.optionalUpdateMessage = new LabelControl();
            this.yesButton = new SimpleButton();
            this.noButton = new SimpleButton();
            this.mandatoryUpdateMessage = new LabelControl();
            ((ISupportInitialize)this.bindingSource).BeginInit();
            this.SuspendLayout();

            // localVersionLabel
            this.localVersionLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            resources.ApplyResources(this.localVersionLabel, "localVersionLabel");
            this.localVersionLabel.Name = "localVersionLabel";

            // serverVersionLabel
            this.serverVersionLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            resources.ApplyResources(this.serverVersionLabel, "serverVersionLabel");
            this.serverVersionLabel.Name = "serverVersionLabel";

            // localVersion
            this.localVersion.DataBindings.Add(new Binding("Text", this.bindingSource, "LocalVersion", true));
            resources.ApplyResources(this.localVersion, "localVersion");
            this.localVersion.Name = "localVersion";

            // bindingSource
            this.bindingSource.DataSource = typeof(UpdateAvailableModel);

            // serverVersion
            this.serverVersion.DataBindings.Add(new Binding("Text", this.bindingSource, "ServerVersion", true));
            resources.ApplyResources(this.serverVersion, "serverVersion");
            this.serverVersion.Name = "serverVersion";

            // optionalUpdateMessage
            this.optionalUpdateMessage.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            this.optionalUpdateMessage.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            resources.ApplyResources(this.optionalUpdateMessage, "optionalUpdateMessage");
            this.optionalUpdateMessage.DataBindings.Add(new Binding("Visible", this.bindingSource, "IsOptional", true, DataSourceUpdateMode.OnPropertyChanged));
            this.optionalUpdateMessage.LineLocation = LineLocation.Bottom;
            this.optionalUpdateMessage.LineOrientation = LabelLineOrientation.Horizontal;
            this.optionalUpdateMessage.LineVisible = true;
            this.optionalUpdateMessage.Name = "optionalUpdateMessage";

            // yesButton
            this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            resources.ApplyResources(this.yesButton, "yesButton");
            this.yesButton.Name = "yesButton";

            // noButton
            this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this.noButton, "noButton");
            this.noButton.Name = "noButton";

            // mandatoryUpdateMessage
            this.mandatoryUpdateMessage.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            this.mandatoryUpdateMessage.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
            resources.ApplyResources(this.mandatoryUpdateMessage, "mandatoryUpdateMessage");
            this.mandatoryUpdateMessage.DataBindings.Add(new Binding("Visible", this.bindingSource, "IsMandatory", true, DataSourceUpdateMode.OnPropertyChanged));
            this.mandatoryUpdateMessage.LineLocation = LineLocation.Bottom;
            this.mandatoryUpdateMessage.LineOrientation = LabelLineOrientation.Horizontal;
            this.mandatoryUpdateMessage.LineVisible = true;
            this.mandatoryUpdateMessage.Name = "mandatoryUpdateMessage";

            // UpdateAvailableView
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mandatoryUpdateMessage);
            this.Controls.Add(this.noButton);
            this.Controls.Add(this.yesButton);
            this.Controls.Add(this.serverVersionLabel);
            this.Controls.Add(this.serverVersion);
            this.Controls.Add(this.localVersion);
            this.Controls.Add(this.optionalUpdateMessage);
            this.Controls.Add(this.localVersionLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateAvailableView";
            ((ISupportInitialize)this.bindingSource).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
