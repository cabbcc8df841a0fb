/*
 * Adds a new template row that refers to a store dialog, which the user picks from a tree of file
 * cabinets and their dialogs. It first replaces the GAPI wrapper with a fresh one logged in as the
 * same user and checks the license. It then saves pending changes through SaveAllAction, and only
 * after that opens the selection dialog. A closing handler keeps the dialog open on OK until a
 * node with a tree-node parent is selected. The same rule is checked again after the dialog
 * returns, before the row is created and shown in the template details panel.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalviVik.MFP.RALRIVEX.Common.Util;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.GapiWrapper;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Action that handles the adding a new template
    /// </summary>
    internal sealed class NewTemplateAction : AbstractBaseAction
    {
        # region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm">Main form</param>
        public NewTemplateAction(MainForm mainForm)
            : base(mainForm)
        {
            // Enabled from construction; availability otherwise depends only on the base
            // QueryState.
            Enabled = true;
        }

        # endregion

        # region Public properties

        /// <summary>
        /// Get the query state
        /// </summary>
        public override bool QueryState 
        { 
            get 
            {
                // No extra condition: the result equals the base QueryState.
                if (!base.QueryState)
                    return false; 

                return true;
            } 
        }

        # endregion

        # region Protected methods

        /// <summary>
        /// Called on start execute
        /// </summary>
        protected override void onActionStart()
        {
            // Declared before the try so the finally block can detach the closing handler and
            // dispose the dialog on every path.
            NewTemplateDialog dlg = null;

            try
            {
                // call the base class on action start
                base.onActionStart();

                if (!QueryState)
                {
                    cancel();
                    return;
                }

                // Wait cursor for the re-login and the tree loading; it is reset before the dialog
                // opens and again in finally.
                Cursor.Current = Cursors.WaitCursor;

                // The logged-in credentials are read before the old wrapper is disposed, then used
                // to log a new instance in as the same user.
                string operatorUser = GapiWrapper.LoggedUserName;
                string operatorPass = GapiWrapper.LoggedUserPass;
                string operatorOrg = GapiWrapper.LoggedUserOrg;
                if (GapiWrapper != null)
                {
                    GapiWrapper.logOut();
                    GapiWrapper.Dispose();
                }
                GapiWrapper = new GapiWrapper.GapiWrapper();
                GapiWrapper.loginRalviVikAuthentication(operatorUser, operatorPass, operatorOrg);
                // A login that leaves the wrapper not logged in is reported and cancels the
                // action. The dialog does not exist yet, so the message has no owner.
                if (GapiWrapper == null || !GapiWrapper.isLogged)
                {
                    StandardMessageBox.Show(dlg, Resources.OPERATIVE_USER_NOT_LOGGED_MESSAGE,
                                                 Resources.OPERATIVE_USER_NOT_LOGGED_CAPTION,
                                                 MessageBoxButtons.OK,
                                                 MessageBoxIcon.Error,
                                                 MessageBoxDefaultButton.Button1);
                    cancel();
                    return;
                }

                // A logged-in user without a valid license also cancels before any data is saved.
                if (!GapiWrapper.hasValidLicense())
                {
                    StandardMessageBox.Show(dlg, Resources.MISSING_OPERATIVE_USER_LICENSE_MESSAGE,
                                             Resources.NO_LICENSE_CAPTION,
                                             MessageBoxButtons.OK,
                                             MessageBoxIcon.Error,
                                             MessageBoxDefaultButton.Button1);
                    cancel();
                    return;
                }


                IAction saveAllAction = MainForm.SaveAllAction;
                saveAllAction.execute(true); // querry for pendig changes and save them
                // A cancelled save cancels this action, so the template dialog never opens while
                // changes are still unsaved.
                if (saveAllAction.IsCancelled)
                {
                    cancel();
                    return;
                }

                dlg = new NewTemplateDialog();
                // Hooked before showing, so that an OK with an invalid selection is blocked and
                // the dialog stays open.
                dlg.Closing += onNewTemplateDialogClosing;

                // Fill the store dialog tree
                List<CommonTreeNode> dialogList = GapiWrapper.getStoreDialogs();
                // Each node returned by getStoreDialogs becomes a root of the dialog's tree. A
                // null list leaves the tree empty, and then no selection can pass the closing
                // check.
                if (dialogList != null)
                {
                    foreach (CommonTreeNode folderNode in dialogList)
                    {
                        dlg.TreeView.Nodes.Add(folderNode);
                    }
                }

                Cursor.Current = Cursors.Default;

                DialogResult result = dlg.ShowDialog(MainForm);
                // Any result other than OK cancels without adding a row.
                if (result != DialogResult.OK)
                {
                    cancel();
                    return;
                }

                CommonTreeNode selectedDialog = dlg.TreeView.SelectedNode as CommonTreeNode;
                // The selected node must be a CommonTreeNode whose parent is also one. The parent
                // is taken as the file cabinet and the node as the store dialog, so a selected
                // root node is rejected.
                if (selectedDialog == null || selectedDialog.Parent == null || !(selectedDialog.Parent is CommonTreeNode))
                {
                    cancel();
                    return;
                }

                CommonTreeNode selectedCabinet = selectedDialog.Parent as CommonTreeNode;
                if (selectedCabinet == null)
                {
                    cancel();
                    return;
                }

                // add the new object
                TemplateDataRow newFolder = IXDARELDataSet.TemplateData.newTemplateRow();
                // The row gets a fresh Guid, and the guids of the selected cabinet and dialog link
                // it to them.
                newFolder.Guid = Guid.NewGuid();
                newFolder.FileCabinetGuid = selectedCabinet.Guid;
                newFolder.StoreDialogGuid = selectedDialog.Guid;
                // Display name combining both nodes. For example, dialog "Invoices" under cabinet
                // "Archive" gives "Invoices [Archive]".
                newFolder.StoreDialogName = selectedDialog.Text + " [" + selectedCabinet.Text + "]";

                IXDARELDataSet.TemplateData.addTemplateRow(newFolder);

                // The details panel is unbound first and then bound to the new row's Guid, so it
                // shows the template that was just added.
                MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.unbindData();
                MainForm.MainTabControl.TemplatesMainPanel.TemplateDetailsPanel.bindData(newFolder.Guid);

                endExecute();
            }
            catch (Exception e)
            {
                // Exceptions are only written to the event log; no message is shown to the user.
                EventLogger.writeEntry(e);
            }
            finally
            {
                Cursor.Current = Cursors.Default;

                if (dlg != null)
                {
                    // The handler is detached before disposing, so the dialog holds no reference
                    // back to this action.
                    dlg.Closing -= onNewTemplateDialogClosing;
                    dlg.Dispose();
                    dlg = null;
                }
            }
        }

        /// <summary>
        /// Called by new template dialog when is closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void onNewTemplateDialogClosing(object sender, System.ComponentModel.CancelEventArgs args)
        {
            NewTemplateDialog dlg = sender as NewTemplateDialog;
            // Cancel closes the dialog without any check, so the user can always leave it.
            if (dlg.DialogResult == DialogResult.Cancel)
            {
                return;
            }

            CommonTreeNode selectedDialog = dlg.TreeView.SelectedNode as CommonTreeNode;

            // Setting args.Cancel keeps the dialog open when nothing is selected or when the
            // selected node has no tree-node parent, as with a cabinet at the root.
            if (selectedDialog == null || selectedDialog.Parent == null || !(selectedDialog.Parent is CommonTreeNode))
            {
                args.Cancel = true;
            }
        }

        # endregion

    }
}
