using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrabeTia.Windows.Forms
{
    /// <summary>
    /// Provides an abstract base class for <see cref="IOptionView">option views</see> that use a
    /// wrapper (BindingSource) around the settings object to refresh and transact the settings data.
    /// Views that derive from this class will remain in "sync" with the DataSource for the binding
    /// source.
    /// </summary>
    [System.ComponentModel.Designer("System.ComponentModel.Design.ComponentDesigner, System.Design")]
    public class XtraOptionsPane : XtraUserControl, IOptionView
    {
        private bool isDirty;
        private IContainer components;
        public event EventHandler Changed;

        public XtraOptionsPane()
        {
            InitializeComponent();
        }

        #region IOptionView Members

        /// <summary>
        /// Gets the value indicating whether this view <see cref="IOptionView.IsDirty">is in a
        /// "dirty" state</see> due to changes in the view which have not been committed to the data
        /// source.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return isDirty;
            }
            protected set
            {
                // Changes made while the view is loading are dropped, not queued, so the initial
                // pushes from data binding do not count as user edits.
                if (!IsLoading)
                {
                    isDirty = value;
                    // This is raised on every accepted set, even when the value is unchanged.
                    OnChanged();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the view is currently loading.
        /// </summary>
        /// <remarks>
        /// While loading, changes to <see cref="IsDirty"/> are ignored.
        /// </remarks>
        protected bool IsLoading { get; private set; }

        private List<string> dirtyControls = new List<string>();

        /// <summary>
        /// Begins a settings state transaction, setting the view state to dirty.
        /// </summary>
        public virtual void BeginTransaction()
        {
            IsDirty = true;
        }

        /// <summary>
        /// Clears any "dirty" state on the view after the settings have been committed.
        /// </summary>
        public virtual void CommitTransaction()
        {
            IsDirty = false;
        }

        #endregion

        #region Binding Validation

        /// <summary>
        /// Clears any "dirty" state on the view after the settings have been rolled back.
        /// </summary>
        public virtual void RollbackTransaction()
        {
            IsDirty = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            // The flag spans base.OnLoad so that Load handlers which fill controls from the
            // settings leave IsDirty untouched.
            IsLoading = true;

            base.OnLoad(e);

            IsLoading = false;
        }

        protected virtual void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        protected virtual void UpdateDirtyState(SettingsBase defaultSettings, SettingsBase settingsCopy, Binding binding)
        {
            // The setting is looked up by the bound field name. Static Equals treats two nulls as
            // equal, so a setting that is null in both stays clean.
            bool isDirty = !Equals(settingsCopy[binding.BindingMemberInfo.BindingField], defaultSettings[binding.BindingMemberInfo.BindingField]);

            if (isDirty)
            {
                // The list is keyed by control name and holds each name at most once.
                if (!dirtyControls.Contains(binding.Control.Name))
                {
                    dirtyControls.Add(binding.Control.Name);
                }
            }
            else if (dirtyControls.Contains(binding.Control.Name))
            {
                dirtyControls.Remove(binding.Control.Name);
            }

            // The view is dirty while any bound control differs from its default.
            IsDirty = dirtyControls.Count > 0;
        }

        #endregion

        #region Filtering

        private List<Control> matches = new List<Control>();

        /// <summary>
        /// Performs a very rudimentary query parse to identify any controls (recursively) that
        /// contain text or Tag data that matches all words in the query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>true if matches were identified; otherwise, false.</returns>
        public bool Filter(string query)
        {
            // Consecutive spaces give empty words, and IndexOf of an empty string returns 0. So
            // "font  size" splits into "font", "", "size", and the middle entry matches every
            // control.
            string[] szWords = query.Split(' ');
            matches.Clear();

            // An empty query leaves no matches, and Filter returns false.
            if (!string.IsNullOrEmpty(query))
            {
                QueryControls(Controls, szWords);
            }

            return matches.Count > 0;
        }

        /// <summary>
        /// Recursive method to iterate over all sub-controls.
        /// </summary>
        private void QueryControls(Control.ControlCollection Controls, string[] szWords)
        {
            foreach (Control ctrl in Controls)
            {
                bool bFound = true;

                Array.ForEach(szWords, (word) =>
                    {
                        // Each word may match either Text or Tag on its own. Once one word fails,
                        // the rest are not checked.
                        bFound = bFound && QueryControl(ctrl, word);
                    });

                if (bFound)
                {
                    matches.Add(ctrl);
                }
            }

            // Children are searched after the whole level, so a parent and its child can both
            // match.
            foreach (Control ctrl in Controls)
            {
                QueryControls(ctrl.Controls, szWords);
            }
        }

        /// <summary>
        /// Queries a single control and determines if it contains any text matching the specified
        /// word.
        /// </summary>
        private bool QueryControl(Control ctrl, string szWord)
        {
            // Only string Tags are searched, and case is ignored using invariant culture.
            return (ctrl.Text.IndexOf(szWord, 0, StringComparison.InvariantCultureIgnoreCase) > -1 ||
                (ctrl.Tag is string && ((string)ctrl.Tag).IndexOf(szWord, 0, StringComparison.InvariantCultureIgnoreCase) > -1));
        }

        /// <summary>
        /// Gets a collection of matching <see cref="Control">controls</see>.
        /// </summary>
        /// <value>The matches.</value>
        public ICollection<Control> Matches
        {
            // This is the live list, which the next Filter call clears and refills.
            get { return matches; }
        }

        #endregion

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Name = "XtraOptionsPane";
            this.Size = new Size(0, 0);
            this.ResumeLayout(false);
        }
    }
}
