/*
 * Provides an options pane where the user assigns a keyboard shortcut to each of twelve playback
 * and job commands, shows the current bindings, and writes edited ones back. The constructor takes
 * the shared HotKeyCommands from the container entry "HotKeyBinder" and attaches one validation
 * rule to all twelve inputs. InitializeControlValues must run before SaveSettings or any key edit,
 * because it sets the dialog reference and file path that those use. SaveSettings validates the
 * inputs, rebuilds the bindings from the non-empty ones, replaces the live mappings, and writes
 * them as XML to HotKeys.xml in the user's working directory.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrabeTia.Client.Events.HotKeys;
using DrabeTia.Windows.Forms;
using Drabetia.Dictation.Client.Client2;
using Drabetia.Dictation.Core.Commands;
using DrabeTia.Client.Commands.Playbar;
using DrabeTia.Client.Properties;
using HotKeyControl = DrabeTia.Client.Events.HotKeys.HotKeyInputControl;

namespace DrabeTia.Client.OptionControls
{
    /// <summary>
    /// Inherits IsDirty from XtraOptionsPane, and MarkDirty keeps that flag in step with the
    /// dialog's Apply button.
    /// </summary>
    public class HotKeySettings : XtraOptionsPane
    {
        /// <summary>
        /// The hot key commands object being tracked that was registered
        /// with the component container.
        /// </summary>
        readonly HotKeyCommands commands;

        /// <summary>
        /// Reference to the options dialog.
        /// </summary>
        OptionsDialog optionsDialog;

        /// <summary>
        /// The file where the hot key mappings are loaded from.
        /// </summary>
        private FileInfo file;

        #region --- DIRECTIVES ---

        /// <summary>
        /// The constructor sets this to the passed container, but InitializeComponent then replaces
        /// it with a new Container that owns the validation and error providers; Dispose disposes
        /// whichever container it holds at that point.
        /// </summary>
        private IContainer components;
        private HotKeyControl goToEndHotKey;
        private LabelControl goToEndLabel;
        private LabelControl goToStartLabel;
        private LabelControl previousBookmarkLabel;
        private LabelControl nextBookmarkLabel;
        private LabelControl nextJobLabel;
        private LabelControl jobCompleteLabel;
        private LabelControl jobIncompleteLabel;
        private LabelControl hotKeysLabel;
        private HotKeyControl goToStartHotKey;
        private HotKeyControl previousBookmarkHotKey;
        private HotKeyControl nextBookmarkHotKey;
        private HotKeyControl nextJobHotKey;
        private HotKeyControl jobCompleteHotKey;
        private HotKeyControl jobIncompleteHotKey;
        /// <summary>
        /// One shared instance, built in the constructor over all twelve input controls and
        /// attached to each of them.
        /// </summary>
        private HotKeyValidationRule hotKeyValidationRule;
        private LabelControl forwardLabel;
        private LabelControl playLabel;
        private HotKeyControl forwardHotKey;
        private HotKeyControl playHotKey;
        private LabelControl rewindLabel;
        private HotKeyControl rewindHotKey;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private LabelControl removeBookmarkLabel;
        private LabelControl addBookmarkLabel;
        private HotKeyControl removeBookmarkHotKey;
        private HotKeyControl addBookmarkHotKey;

        #endregion


        public HotKeySettings(IContainer container)
        {
            // The as cast gives null if the entry is missing or is another type, and the check
            // below turns that into an exception before any control is created.
            commands = container.Components["HotKeyBinder"] as HotKeyCommands;

            if (commands == null)
            {
                throw new InvalidOperationException("Couldn't get the hot key commands from the container");
            }

            components = container;
            components.Add(this);

            // This must come before the rule is built, because the input fields are only assigned
            // here; otherwise the array below would hold nulls.
            InitializeComponent();

            // The rule receives the full set of inputs rather than one control, and the same
            // instance is then attached to each control below.
            hotKeyValidationRule = new HotKeyValidationRule(new[]
                                                                {
	                                                                forwardHotKey,
		                                                            goToEndHotKey,
		                                                            goToStartHotKey,
		                                                            jobCompleteHotKey,
		                                                            jobIncompleteHotKey,
		                                                            nextBookmarkHotKey,
		                                                            nextJobHotKey,
		                                                            playHotKey,
		                                                            previousBookmarkHotKey,
		                                                            rewindHotKey,
                                                                    removeBookmarkHotKey,
                                                                    addBookmarkHotKey
                                                                });

            validationProvider.SetValidationRule(forwardHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(goToEndHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(goToStartHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(jobCompleteHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(jobIncompleteHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(nextBookmarkHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(nextJobHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(playHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(previousBookmarkHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(rewindHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(addBookmarkHotKey, hotKeyValidationRule);
            validationProvider.SetValidationRule(removeBookmarkHotKey, hotKeyValidationRule);
        }

        public bool SaveSettings()
        {
            // Validate() with no argument checks every control the provider knows; on failure the
            // live mappings, the file and the dirty flag are left untouched.
            if (!validationProvider.Validate())
            {
                return false;
            }
			
            var mappings = new HotKeyBindings();

            // An input left at HotKeyBinding.None is skipped, so a blank field means the command
            // gets no binding; the same pattern repeats for all twelve commands.
            if (!goToEndHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(goToEndHotKey.HotKey, ApplicationCommands.GotoEnd);
            }

            if (!goToStartHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(goToStartHotKey.HotKey, ApplicationCommands.GotoStart);
            }

            if (!jobCompleteHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(jobCompleteHotKey.HotKey, ApplicationCommands.JobComplete);
            }

            if (!jobIncompleteHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(jobIncompleteHotKey.HotKey, ApplicationCommands.JobIncomplete);
            }

            if (!nextBookmarkHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(nextBookmarkHotKey.HotKey, ApplicationCommands.NextBookmark);
            }

            if (!nextJobHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(nextJobHotKey.HotKey, ApplicationCommands.NextJob);
            }

            if (!previousBookmarkHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(previousBookmarkHotKey.HotKey, ApplicationCommands.PreviousBookmark);
            }

            if (!playHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(playHotKey.HotKey, ApplicationCommands.Play);
            }

            if (!forwardHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(forwardHotKey.HotKey, ApplicationCommands.Forward);
            }

            if (!rewindHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(rewindHotKey.HotKey, ApplicationCommands.Rewind);
            }

            if (!addBookmarkHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(addBookmarkHotKey.HotKey, ApplicationCommands.AddBookmark);
            }

            if (!removeBookmarkHotKey.HotKey.Equals(HotKeyBinding.None))
            {
                mappings.Add(removeBookmarkHotKey.HotKey, ApplicationCommands.RemoveBookmark);
            }

            //NOTE: We don't stop the user if they don't assign at least one hot key.
            if (mappings.Count == 0 && commands.CommandBindings.Count == 0)
            {
                // With every input blank and nothing currently bound, this returns true without
                // clearing, writing or resetting the dirty flag. With every input blank but one
                // existing binding, the count test fails, so the code clears all mappings and
                // writes an empty set.
                return true;
            }

            // Clearing before adding replaces the live bindings instead of merging, so a command
            // the user blanked loses its old key.
            commands.ClearMappings();
            commands.AddMappings(mappings);

            //Save the hot key mappings so they're persistent across sessions.
            var serializer = new HotKeyBindingsSerializer<HotKeyBindings>();
            // The serialized XML is built from the same mappings just applied, so the file matches
            // the live state.
            var xml = serializer.Serialize(mappings);
            // The file path comes from InitializeControlValues. WriteAllText overwrites any
            // existing file, and an I/O exception propagates out before the dirty flag is reset.
            File.WriteAllText(file.FullName, xml);

            // The flag and the Apply button are only cleared after both the apply and the write
            // have succeeded.
            MarkDirty(false);
            return true;
        }

        public bool InitializeControlValues(TypistSettings clsTypistSettings, OptionsDialog dialog)
        {
            optionsDialog = dialog;
            // Stored for SaveSettings; the file name is fixed and only the directory comes from
            // the settings.
            file = new FileInfo((Path.Combine(clsTypistSettings.UserWorkingDirectory, "HotKeys.xml")));

            // Each entry pairs a hot key (Key) with its command (Value); entries bound to None are
            // skipped, so their inputs keep their initial value.
            foreach (var mapping in commands.CommandBindings)
            {
                if (mapping.Key.Equals(HotKeyBinding.None))
                {
                    continue;
                }

                var hotKeyControl = GetHotKeyControlForCommand(mapping.Value);

                if (hotKeyControl != null)
                {
                    // The controls are filled from the live bindings, so reopening the pane shows
                    // what is actually active rather than what is in the file.
                    hotKeyControl.HotKey = mapping.Key;
                }
            }

            return true;
        }

        /// <summary>
        /// Maps a command to the input control that edits it.
        /// </summary>
        private HotKeyControl GetHotKeyControlForCommand(ICommand command)
        {
            if (command == null)
            {
                // Checked here because command.GetType() below would otherwise fail with a less
                // specific exception.
                throw new ArgumentNullException("command");
            }

            // The table is rebuilt on every call, so it always refers to the current control
            // fields.
            var controls = new System.Collections.Generic.Dictionary<Type, HotKeyControl>
            {
                {typeof (GotoEndPlaybarCommand), goToEndHotKey},
                {typeof (GotoStartPlaybarCommand), goToStartHotKey},
                {typeof (JobCompletePlaybarCommand), jobCompleteHotKey},
                {typeof (JobIncompletePlaybarCommand), jobIncompleteHotKey},
                {typeof (NextBookmarkPlaybarCommand), nextBookmarkHotKey},
                {typeof (NextJobCommand), nextJobHotKey},
                {typeof (PreviousBookmarkPlaybarCommand), previousBookmarkHotKey},
                {typeof (PlayPlaybarCommand), playHotKey},
                {typeof (ForwardPlaybarCommand), forwardHotKey},
                {typeof (RewindPlaybarCommand), rewindHotKey},
                {typeof (AddBookmarkPlaybarCommand), addBookmarkHotKey},
                {typeof (RemoveBookmarkPlaybarCommand), removeBookmarkHotKey}
            };

            // The lookup is by exact runtime type, so a subclass of a listed command does not
            // match. An unlisted type makes the indexer throw KeyNotFoundException instead of
            // returning null.
            return controls[command.GetType()];
        }

        /// <summary>
        /// Uses the DXErrorProvider validation service to find out if this
        /// pane is valid or not.
        /// </summary>
        private void HotKeyChanged(object sender, KeyEventArgs e)
        {
            // Only the control whose key changed is checked first, and the pane is marked dirty
            // only if that control passes.
            if (validationProvider.Validate(sender as Control))
            {
                MarkDirty(true);
            }

            // All controls are then revalidated, so each input's validation state reflects the new
            // value. This matters because the rule is shared across every input.
            validationProvider.Validate();
        }

        /// <summary>
        /// Turns on the dirty flag which tells it this options pane has been modified.
        /// </summary>
        void MarkDirty(bool value)
        {
            // optionsDialog is set in InitializeControlValues, so a key edit before that call
            // would dereference null here.
            IsDirty = value;
            optionsDialog.EnableApplyButton(value);            
        }

        #region --- DISPOSE ---
        /// <summary>
        /// Disposes the given object implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // This disposes the container created in InitializeComponent, which holds the two
                // providers.
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region --- INITIALIZECOMPONENT ---

        /// <summary>
        /// Creates the labels and twelve input controls, applies text and layout from the
        /// resources, and hooks each input's KeyUp to HotKeyChanged, which is how edits reach
        /// validation and the dirty flag.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(HotKeySettings));
            this.goToEndLabel = new DevExpress.XtraEditors.LabelControl();
            this.goToStartLabel = new DevExpress.XtraEditors.LabelControl();
            this.previousBookmarkLabel = new DevExpress.XtraEditors.LabelControl();
            this.nextBookmarkLabel = new DevExpress.XtraEditors.LabelControl();
            this.nextJobLabel = new DevExpress.XtraEditors.LabelControl();
            this.jobCompleteLabel = new DevExpress.XtraEditors.LabelControl();
            this.jobIncompleteLabel = new DevExpress.XtraEditors.LabelControl();
            this.hotKeysLabel = new DevExpress.XtraEditors.LabelControl();
            this.playLabel = new DevExpress.XtraEditors.LabelControl();
            this.forwardLabel = new DevExpress.XtraEditors.LabelControl();
            this.rewindLabel = new DevExpress.XtraEditors.LabelControl();
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.jobIncompleteHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.jobCompleteHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.nextJobHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.nextBookmarkHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.previousBookmarkHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.goToStartHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.goToEndHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.playHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.forwardHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.rewindHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.removeBookmarkLabel = new DevExpress.XtraEditors.LabelControl();
            this.addBookmarkLabel = new DevExpress.XtraEditors.LabelControl();
            this.removeBookmarkHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            this.addBookmarkHotKey = new DrabeTia.Client.Events.HotKeys.HotKeyInputControl();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobIncompleteHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobCompleteHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextJobHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextBookmarkHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previousBookmarkHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.goToStartHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.goToEndHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.playHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.forwardHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rewindHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeBookmarkHotKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addBookmarkHotKey.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // goToEndLabel
            // 
            this.goToEndLabel.Appearance.Image = global::DrabeTia.Client.Properties.Resources.SeekForwardNormal_16x16;
            this.goToEndLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.goToEndLabel.Appearance.Options.UseImage = true;
            resources.ApplyResources(this.goToEndLabel, "goToEndLabel");
            this.goToEndLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.goToEndLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.goToEndLabel.Name = "goToEndLabel";
            // 
            // goToStartLabel
            // 
            this.goToStartLabel.Appearance.Image = Properties.Resources.SeekBackNormal_16x16;
            this.goToStartLabel.Appearance.Options.UseImage = true;
            this.goToStartLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.goToStartLabel, "goToStartLabel");
            this.goToStartLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.goToStartLabel.Name = "goToStartLabel";
            // 
            // previousBookmarkLabel
            // 
            this.previousBookmarkLabel.Appearance.Image = global::DrabeTia.Client.Properties.Resources.bookmark_down;
            this.previousBookmarkLabel.Appearance.Options.UseImage = true;
            this.previousBookmarkLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.previousBookmarkLabel, "previousBookmarkLabel");
            this.previousBookmarkLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.previousBookmarkLabel.Name = "previousBookmarkLabel";
            // 
            // nextBookmarkLabel
            // 
            this.nextBookmarkLabel.Appearance.Image = global::DrabeTia.Client.Properties.Resources.bookmark_up;
            this.nextBookmarkLabel.Appearance.Options.UseImage = true;
            this.nextBookmarkLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.nextBookmarkLabel, "nextBookmarkLabel");
            this.nextBookmarkLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.nextBookmarkLabel.Name = "nextBookmarkLabel";
            // 
            // nextJobLabel
            // 
            this.nextJobLabel.Appearance.Image = global::DrabeTia.Client.Properties.Resources.document_exchange;
            this.nextJobLabel.Appearance.Options.UseImage = true;
            this.nextJobLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.nextJobLabel, "nextJobLabel");
            this.nextJobLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.nextJobLabel.Name = "nextJobLabel";
            // 
            // jobCompleteLabel
            // 
            this.jobCompleteLabel.Appearance.Image = global::DrabeTia.Client.Properties.Resources.document_ok_16x16;
            this.jobCompleteLabel.Appearance.Options.UseImage = true;
            this.jobCompleteLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.jobCompleteLabel, "jobCompleteLabel");
            this.jobCompleteLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.jobCompleteLabel.Name = "jobCompleteLabel";
            // 
            // jobIncompleteLabel
            // 
            this.jobIncompleteLabel.Appearance.Image = global::DrabeTia.Client.Properties.Resources.folder_document_16x16;
            this.jobIncompleteLabel.Appearance.Options.UseImage = true;
            this.jobIncompleteLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.jobIncompleteLabel, "jobIncompleteLabel");
            this.jobIncompleteLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.jobIncompleteLabel.Name = "jobIncompleteLabel";
            // 
            // hotKeysLabel
            // 
            this.hotKeysLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hotKeysLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.hotKeysLabel, "hotKeysLabel");
            this.hotKeysLabel.Name = "hotKeysLabel";
            // 
            // playLabel
            // 
            this.playLabel.Appearance.Image = Properties.Resources.Play2Normal;
            this.playLabel.Appearance.Options.UseImage = true;
            this.playLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.playLabel, "playLabel");
            this.playLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.playLabel.Name = "playLabel";
            // 
            // forwardLabel
            // 
            this.forwardLabel.Appearance.Image = Properties.Resources.SkanForwardNormal_16x16;
            this.forwardLabel.Appearance.Options.UseImage = true;
            this.forwardLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.forwardLabel, "forwardLabel");
            this.forwardLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.forwardLabel.Name = "forwardLabel";
            // 
            // rewindLabel
            // 
            this.rewindLabel.Appearance.Image = Properties.Resources.SkanBackNormal_16x16;
            this.rewindLabel.Appearance.Options.UseImage = true;
            this.rewindLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.rewindLabel, "rewindLabel");
            this.rewindLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.rewindLabel.Name = "rewindLabel";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // jobIncompleteHotKey
            // 
            resources.ApplyResources(this.jobIncompleteHotKey, "jobIncompleteHotKey");
            this.jobIncompleteHotKey.Name = "jobIncompleteHotKey";
            this.jobIncompleteHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // jobCompleteHotKey
            // 
            resources.ApplyResources(this.jobCompleteHotKey, "jobCompleteHotKey");
            this.jobCompleteHotKey.Name = "jobCompleteHotKey";
            this.jobCompleteHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // nextJobHotKey
            // 
            resources.ApplyResources(this.nextJobHotKey, "nextJobHotKey");
            this.nextJobHotKey.Name = "nextJobHotKey";
            this.nextJobHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // nextBookmarkHotKey
            // 
            resources.ApplyResources(this.nextBookmarkHotKey, "nextBookmarkHotKey");
            this.nextBookmarkHotKey.Name = "nextBookmarkHotKey";
            this.nextBookmarkHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // previousBookmarkHotKey
            // 
            resources.ApplyResources(this.previousBookmarkHotKey, "previousBookmarkHotKey");
            this.previousBookmarkHotKey.Name = "previousBookmarkHotKey";
            this.previousBookmarkHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // goToStartHotKey
            // 
            resources.ApplyResources(this.goToStartHotKey, "goToStartHotKey");
            this.goToStartHotKey.Name = "goToStartHotKey";
            this.goToStartHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // goToEndHotKey
            // 
            resources.ApplyResources(this.goToEndHotKey, "goToEndHotKey");
            this.goToEndHotKey.Name = "goToEndHotKey";
            this.goToEndHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // playHotKey
            // 
            resources.ApplyResources(this.playHotKey, "playHotKey");
            this.playHotKey.Name = "playHotKey";
            this.playHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // forwardHotKey
            // 
            resources.ApplyResources(this.forwardHotKey, "forwardHotKey");
            this.forwardHotKey.Name = "forwardHotKey";
            this.forwardHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // rewindHotKey
            // 
            resources.ApplyResources(this.rewindHotKey, "rewindHotKey");
            this.rewindHotKey.Name = "rewindHotKey";
            this.rewindHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // removeBookmarkLabel
            // 
            this.removeBookmarkLabel.Appearance.Image = global::DrabeTia.Client.Properties.Resources.bookmark_delete;
            this.removeBookmarkLabel.Appearance.Options.UseImage = true;
            this.removeBookmarkLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.removeBookmarkLabel, "removeBookmarkLabel");
            this.removeBookmarkLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.removeBookmarkLabel.Name = "removeBookmarkLabel";
            // 
            // addBookmarkLabel
            // 
            this.addBookmarkLabel.Appearance.Image = global::DrabeTia.Client.Properties.Resources.bookmark_add;
            this.addBookmarkLabel.Appearance.Options.UseImage = true;
            this.addBookmarkLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            resources.ApplyResources(this.addBookmarkLabel, "addBookmarkLabel");
            this.addBookmarkLabel.MinimumSize = new System.Drawing.Size(0, 24);
            this.addBookmarkLabel.Name = "addBookmarkLabel";
            // 
            // removeBookmarkHotKey
            // 
            resources.ApplyResources(this.removeBookmarkHotKey, "removeBookmarkHotKey");
            this.removeBookmarkHotKey.Name = "removeBookmarkHotKey";
            this.removeBookmarkHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // addBookmarkHotKey
            // 
            resources.ApplyResources(this.addBookmarkHotKey, "addBookmarkHotKey");
            this.addBookmarkHotKey.Name = "addBookmarkHotKey";
            this.addBookmarkHotKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HotKeyChanged);
            // 
            // HotKeySettings
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.removeBookmarkLabel);
            this.Controls.Add(this.addBookmarkLabel);
            this.Controls.Add(this.removeBookmarkHotKey);
            this.Controls.Add(this.addBookmarkHotKey);
            this.Controls.Add(this.jobIncompleteLabel);
            this.Controls.Add(this.jobCompleteLabel);
            this.Controls.Add(this.nextJobLabel);
            this.Controls.Add(this.nextBookmarkLabel);
            this.Controls.Add(this.previousBookmarkLabel);
            this.Controls.Add(this.rewindLabel);
            this.Controls.Add(this.forwardLabel);
            this.Controls.Add(this.playLabel);
            this.Controls.Add(this.goToStartLabel);
            this.Controls.Add(this.hotKeysLabel);
            this.Controls.Add(this.goToEndLabel);
            this.Controls.Add(this.jobIncompleteHotKey);
            this.Controls.Add(this.jobCompleteHotKey);
            this.Controls.Add(this.nextJobHotKey);
            this.Controls.Add(this.nextBookmarkHotKey);
            this.Controls.Add(this.previousBookmarkHotKey);
            this.Controls.Add(this.rewindHotKey);
            this.Controls.Add(this.forwardHotKey);
            this.Controls.Add(this.playHotKey);
            this.Controls.Add(this.goToStartHotKey);
            this.Controls.Add(this.goToEndHotKey);
            this.Name = "HotKeySettings";
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobIncompleteHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.jobCompleteHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextJobHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nextBookmarkHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previousBookmarkHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.goToStartHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.goToEndHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.playHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.forwardHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rewindHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.removeBookmarkHotKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addBookmarkHotKey.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
