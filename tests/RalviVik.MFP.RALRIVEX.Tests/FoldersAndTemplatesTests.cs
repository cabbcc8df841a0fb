using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RalviVik.MFP.RALRIVEX.Administration;
using RalviVik.MFP.RALRIVEX.Common.Data;
using RalviVik.MFP.RALRIVEX.GapiWrapper;
using Xunit;

namespace RalviVik.MFP.RALRIVEX.Tests
{
    /// <summary>
    /// The Folders and Templates tabs of the administration program, from behind its logon, through
    /// its real panels, binders, validators and actions against the host on 127.0.0.1.
    /// </summary>
    [Collection("connector host")]
    public class FoldersAndTemplatesTests
    {
        private readonly ConnectorHost m_host;

        /// <summary>
        /// documentServer is asked for only so the fixture is supplied; it is not kept.
        /// </summary>
        public FoldersAndTemplatesTests(ConnectorHost host, DocumentServer documentServer)
        {
            m_host = host;
        }

        /// <summary>The host's data file, read as the host wrote it.</summary>
        private IXDARELDataSet DataFile()
        {
            IXDARELDataSet dataSet = new IXDARELDataSet();
            // Read anew on each call, so assertions see what the host last wrote to disk, not the
            // admin program's memory.
            dataSet.ReadXml(m_host.DataFile);
            return dataSet;
        }

        private static AdminProgram Loaded(Dialogs dialogs)
        {
            AdminProgram admin = new AdminProgram();
            admin.Load.execute();
            // Messages shown while loading are dropped, so assertions count only those of the
            // test's own steps.
            dialogs.Messages.Clear();
            // behind the licence check all pages are shown (LogOperativeUserAction does so on success)
            admin.Tabs.showAllPages();
            return admin;
        }

        private static void Navigate(AdminProgram admin, DataGridView grid, IAction navigate, string column, string value)
        {
            // First throws when no row holds the value. Only this row is left selected, since the
            // navigate action works on the grid's selection.
            DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => (string)((System.Data.DataRowView)r.DataBoundItem)[column] == value);
            grid.ClearSelection();
            row.Selected = true;
            navigate.execute();
        }

        [Fact]
        public void Folders_AddSharedAndFtpFolderCheckSaveAndDelete()
        {
            AdministrationTests.StoreOnHost(null);
            string shared = Path.Combine(Path.GetTempPath(), "mfp-shared-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(shared);
            try
            {
                using (LocalFtpServer ftp = new LocalFtpServer())
                {
                    Ui.Run(() =>
                    {
                        using (Dialogs dialogs = new Dialogs())
                        using (AdminProgram admin = Loaded(dialogs))
                        {
                            FolderDetailsPanel details = admin.Folders.FolderDetailsPanel;
                            admin.Select(admin.Tabs.FoldersTabPage);

                            // a shared folder: new, filled in, checked, saved
                            admin.AddFolder.execute();
                            details.FolderNameBox.Text = "shared scans";
                            details.SharedFolderPathBox.Text = shared;
                            // New folders start active; folders[1].Active below relies on it.
                            Assert.True(details.IsActiveCheck.Checked);
                            // Each Test click adds one FolderAccessibleMessage; the check below
                            // expects exactly two, one per folder.
                            details.TestButton.PerformClick();
                            admin.SaveAll.execute();
                            Assert.False(admin.SaveAll.IsCancelled);

                            // an FTP folder with user and password
                            admin.AddFolder.execute();
                            details.FolderNameBox.Text = "ftp scans";
                            details.FTPFolderRadio.Checked = true;
                            details.FTPFolderBox.Text = ftp.Uri;
                            details.FTPPortBox.Text = ftp.Port.ToString();
                            details.AnonymousAccessCheck.Checked = false;
                            details.FTPUserNameBox.Text = LocalFtpServer.User;
                            // Both boxes get the same password; differing ones stop the save, as
                            // the next test shows.
                            details.FTPPasswordBox.Text = details.FTPConfirmPasswordBox.Text = LocalFtpServer.Password;
                            details.TestButton.PerformClick();
                            admin.SaveAll.execute();
                            Assert.False(admin.SaveAll.IsCancelled);

                            Assert.Equal(new[] { Resources.FolderAccessibleMessage, Resources.FolderAccessibleMessage }, dialogs.Messages);
                            Assert.Equal(2, admin.Folders.FolderGridPanel.Grid.Rows.Count);
                        }
                    });

                    // Sorted by name, so index 0 is "ftp scans" and index 1 "shared scans".
                    FolderDataRow[] folders = DataFile().FolderData.Select().Cast<FolderDataRow>().OrderBy(f => f.FolderName).ToArray();
                    Assert.Equal(new[] { "ftp scans", "shared scans" }, folders.Select(f => f.FolderName));
                    Assert.True(folders[0].IsFtp);
                    Assert.Equal(ftp.Uri, folders[0].FtpFolder);
                    Assert.Equal(ftp.Port, folders[0].FtpPort);
                    Assert.False(folders[0].IsAnonymous);
                    Assert.Equal(LocalFtpServer.User, folders[0].FtpUserName);
                    Assert.Equal(LocalFtpServer.Password, folders[0].FtpPassword);
                    Assert.False(folders[1].IsFtp);
                    Assert.Equal(shared, folders[1].FolderPath);
                    Assert.True(folders[1].Active);
                }

                // delete each
                Ui.Run(() =>
                {
                    using (Dialogs dialogs = new Dialogs())
                    using (AdminProgram admin = Loaded(dialogs))
                    {
                        foreach (string name in new[] { "shared scans", "ftp scans" })
                        {
                            Navigate(admin, admin.Folders.FolderGridPanel.Grid, admin.NavigateFolder, "FolderName", name);
                            Assert.Equal(name, admin.Folders.FolderDetailsPanel.FolderNameBox.Text);
                            // Folders > Delete, then Folders > Save
                            dialogs.Answer(DialogResult.Yes);
                            admin.Menu.DeleteFolderMenu.PerformClick();
                            admin.Menu.SaveFolderMenu.PerformClick();
                            Assert.False(admin.SaveAll.IsCancelled);
                        }
                    }
                });
                // No rows left proves both deletes reached the data file.
                Assert.Equal(0, DataFile().FolderData.Rows.Count);
            }
            finally
            {
                // Runs even when an assertion fails; the FTP server removes its own folder on
                // dispose.
                Directory.Delete(shared, true);
            }
        }

        [Fact]
        public void Folders_FtpPasswordsThatDifferStopTheSave()
        {
            AdministrationTests.StoreOnHost(d =>
            {
                FolderDataRow folder = d.FolderData.newFolderRow();
                folder.Guid = Guid.NewGuid();
                folder.FolderName = "ftp scans";
                folder.IsFtp = true;
                folder.FtpFolder = "ftp://127.0.0.1/";
                folder.FtpPort = 21;
                folder.FtpUserName = "scanner";
                folder.FtpPassword = "old";
                folder.Active = false;
                d.FolderData.addFolderRow(folder);
            });
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (AdminProgram admin = Loaded(dialogs))
                {
                    FolderDetailsPanel details = admin.Folders.FolderDetailsPanel;
                    Navigate(admin, admin.Folders.FolderGridPanel.Grid, admin.NavigateFolder, "FolderName", "ftp scans");
                    Assert.True(details.FTPFolderRadio.Checked);
                    Assert.Equal("scanner", details.FTPUserNameBox.Text);

                    // Password and confirmation differ, so validation must cancel the save; the
                    // stored password stays "old".
                    details.FTPPasswordBox.Text = "new";
                    details.FTPConfirmPasswordBox.Text = "other";
                    admin.SaveAll.execute();

                    Assert.True(admin.SaveAll.IsCancelled);
                    Assert.Equal(new[] { Resources.CannotSaveDataValidationError }, dialogs.Messages);
                }
            });
            // Single also fails if the refused save left an extra row.
            Assert.Equal("old", DataFile().FolderData.Select().Cast<FolderDataRow>().Single().FtpPassword);
        }

        /// <summary>
        /// Sets a cell's value, as a finished edit of the user does. No cell stays current: the grid
        /// edits on enter, and an edit left open would be committed with its old value on save.
        /// </summary>
        private static void setCell(DataGridView grid, DataGridViewCell cell, object value)
        {
            grid.CurrentCell = null;
            cell.Value = value;
        }

        /// <summary>
        /// NewTemplateAction stops at the operative user's licence (the stand-in refuses it); its
        /// dialog's own work is done here from behind that check, as the action does it after the check.
        /// </summary>
        private static void AddTemplate(AdminProgram admin, Dialogs dialogs)
        {
            admin.Select(admin.Tabs.TemplatesTabPage);
            admin.NewTemplate.execute();
            Assert.True(admin.NewTemplate.IsCancelled);
            Assert.Equal(Resources.MISSING_OPERATIVE_USER_LICENSE_MESSAGE, dialogs.Messages.Last());

            admin.SaveAll.execute(true);
            using (NewTemplateDialog dlg = new NewTemplateDialog())
            {
                // Under Mono the tree loses its selection when the modal dialog closes: it is read
                // while the dialog closes, where the action's closing handler checks it too.
                CommonTreeNode selectedDialog = null;
                dlg.Closing += (o, e) => { selectedDialog = dlg.TreeView.SelectedNode as CommonTreeNode; };
                // Each cabinet node holds its store dialogs as children; Nodes[0].Nodes[0] below
                // is "Store invoice" under "Archive", the only ones server.xml has.
                foreach (CommonTreeNode cabinet in DataProvider.GapiWrapper.getStoreDialogs())
                {
                    dlg.TreeView.Nodes.Add(cabinet);
                }
                // ShowDialog blocks until the dialog closes, so the node is chosen and OK pressed
                // from inside this handler.
                dialogs.OnOtherDialog = form =>
                {
                    dlg.TreeView.SelectedNode = dlg.TreeView.Nodes[0].Nodes[0];
                    dlg.OKButton.PerformClick();
                    // (under Mono a click on a button of a form not yet laid out may not arrive)
                    if (dlg.DialogResult != DialogResult.OK) dlg.DialogResult = DialogResult.OK;
                };
                Assert.Equal(DialogResult.OK, dlg.ShowDialog(admin.Form));
                // Cleared so later dialogs are not answered by this handler.
                dialogs.OnOtherDialog = null;

                // The cabinet is the chosen store dialog's parent node.
                CommonTreeNode selectedCabinet = (CommonTreeNode)selectedDialog.Parent;
                Assert.Equal("Archive", selectedCabinet.Text);
                Assert.Equal("Store invoice", selectedDialog.Text);

                TemplateDataRow row = admin.Templates.TemplateDetailsPanel.BoundIXDARELDataSet.TemplateData.newTemplateRow();
                row.Guid = Guid.NewGuid();
                row.FileCabinetGuid = selectedCabinet.Guid;
                row.StoreDialogGuid = selectedDialog.Guid;
                // For example "Store invoice [Archive]", as asserted in
                // Templates_AddMapSaveAndDelete.
                row.StoreDialogName = selectedDialog.Text + " [" + selectedCabinet.Text + "]";
                DataProvider.IXDARELData.TemplateData.addTemplateRow(row);
                // Unbound and bound again so the panel shows the row just added.
                admin.Templates.TemplateDetailsPanel.unbindData();
                admin.Templates.TemplateDetailsPanel.bindData(row.Guid);
            }
        }

        [Fact]
        public void Templates_AddMapSaveAndDelete()
        {
            AdministrationTests.StoreOnHost(null);
            string sample = Path.Combine(Path.GetTempPath(), "mfp-sample-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(sample, "<mfp_senddata numfile=\"1\"><item name=\"InvoiceNo\" value=\"4711\" /><item name=\"Total\" value=\"12.50\" /></mfp_senddata>");
            try
            {
                Ui.Run(() =>
                {
                    using (Dialogs dialogs = new Dialogs())
                    using (AdminProgram admin = Loaded(dialogs))
                    {
                        TemplateDetailsPanel details = admin.Templates.TemplateDetailsPanel;
                        AddTemplate(admin, dialogs);

                        // the store dialog's fields, less the string table lookup one
                        DataGridView grid = details.Grid;
                        // Labels sorted by name, so row 0 is Amount, 1 Date, 2 Name; Company is
                        // left out for its StringTableLookup flag.
                        Assert.Equal(new[] { "Amount", "Date", "Name" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
                        Assert.Equal("Store invoice [Archive]", details.StoreDialogBox.Text);

                        details.UniqueIDBox.Text = "invoice";
                        details.SampleTemplateBox.Text = sample;
                        details.LoadSampleTemplateButton.PerformClick();
                        details.BasketBox.Text = Path.GetTempPath();
                        details.BasketMainTargetRadio.Checked = true;

                        // map Name to InvoiceNo and Amount to Total, as a user picks them in the grid
                        var keys = (List<KeyValueObject<Guid, string>>)details.KeyNameColumn.DataSource;
                        // The sample's root attribute first, then its two items in file order.
                        Assert.Equal(new[] { "numfile", "InvoiceNo", "Total" }, keys.Select(k => k.Value));
                        // Row 2 is Name and row 0 Amount, by the order asserted above. Column 0
                        // marks the row as used; column 3 takes the element's Guid key.
                        foreach (var map in new[] { Tuple.Create(2, "InvoiceNo"), Tuple.Create(0, "Total") })
                        {
                            setCell(grid, grid.Rows[map.Item1].Cells[0], true);
                            setCell(grid, grid.Rows[map.Item1].Cells[3], keys.Single(k => k.Value == map.Item2).Key);
                        }
                        admin.SaveAll.execute();
                        Assert.False(admin.SaveAll.IsCancelled);
                    }
                });

                IXDARELDataSet stored = DataFile();
                TemplateDataRow template = stored.TemplateData.getTemplateDataRow("invoice");
                Assert.Equal(new Guid(DocumentServer.CabinetGuid), template.FileCabinetGuid);
                Assert.Equal(new Guid(DocumentServer.StoreDialogGuid), template.StoreDialogGuid);
                Assert.Equal(sample, template.SampleTemplateName);
                Assert.True(template.IsMainStorage);
                // Guid-to-name pairs of the sample, used to turn each mapping's ElementGuid back
                // into a name.
                var structure = (List<KeyValueObject<Guid, string>>)RalviVik.MFP.RALRIVEX.Common.Util.Serializer.Deserialize(
                    template.SampleTemplateStructure, typeof(List<KeyValueObject<Guid, string>>));
                // With true only the two rows marked used come back; all three fields still have a
                // mapping row, as counted below.
                MappingDataRow[] used = stored.MappingData.getMappingDataRowsByTemplateGuid(template.Guid, true);
                Assert.Equal(new[] { "AMOUNT:Total", "DOCNAME:InvoiceNo" },
                    used.Select(m => m.FieldInternalName + ":" + structure.Single(k => k.Key == m.ElementGuid).Value).OrderBy(s => s));
                Assert.Equal(3, stored.MappingData.getMappingDataRowsByTemplateGuid(template.Guid).Length);

                // delete it
                Ui.Run(() =>
                {
                    using (Dialogs dialogs = new Dialogs())
                    using (AdminProgram admin = Loaded(dialogs))
                    {
                        Navigate(admin, admin.Templates.TemplateGridPanel.Grid, admin.NavigateTemplate, "TemplateUniqueID", "invoice");
                        Assert.Equal("invoice", admin.Templates.TemplateDetailsPanel.UniqueIDBox.Text);
                        // Templates > Delete, then Templates > Save
                        dialogs.Answer(DialogResult.Yes);
                        admin.Menu.DeleteTemplateMenu.PerformClick();
                        admin.Menu.SaveTemplatesMenu.PerformClick();
                        Assert.False(admin.SaveAll.IsCancelled);
                    }
                });
                Assert.Equal(0, DataFile().TemplateData.Rows.Count);
                // Deleting the template also removed its mapping rows.
                Assert.Equal(0, DataFile().MappingData.Rows.Count);
            }
            finally
            {
                File.Delete(sample);
            }
        }

        [Fact]
        public void Templates_WithoutUniqueIdAreNotSaved()
        {
            AdministrationTests.StoreOnHost(null);
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (AdminProgram admin = Loaded(dialogs))
                {
                    TemplateDetailsPanel details = admin.Templates.TemplateDetailsPanel;
                    AddTemplate(admin, dialogs);
                    // Drops the licence message AddTemplate left, so only the save's message is
                    // counted.
                    dialogs.Messages.Clear();
                    // All but the unique ID is filled in, so the missing ID alone stops the save.
                    details.SampleTemplateBox.Text = "sample.xml";
                    details.BasketBox.Text = Path.GetTempPath();

                    admin.SaveAll.execute();

                    Assert.True(admin.SaveAll.IsCancelled);
                    Assert.Equal(new[] { Resources.CannotSaveDataValidationError }, dialogs.Messages);
                }
            });
            Assert.Equal(0, DataFile().TemplateData.Rows.Count);
        }

        [Fact]
        public void Templates_UniqueIdOfAnotherTemplateIsRefused()
        {
            AdministrationTests.StoreOnHost(d =>
            {
                foreach (string id in new[] { "LET", "INV" })
                {
                    TemplateDataRow row = d.TemplateData.newTemplateRow();
                    row.Guid = Guid.NewGuid();
                    row.TemplateUniqueID = id;
                    row.FileCabinetGuid = new Guid(DocumentServer.CabinetGuid);
                    row.StoreDialogGuid = new Guid(DocumentServer.StoreDialogGuid);
                    row.StoreDialogName = "Store invoice [Archive]";
                    row.SampleTemplateName = "sample.xml";
                    row.BasketPath = Path.GetTempPath();
                    d.TemplateData.addTemplateRow(row);
                }
            });
            Ui.Run(() =>
            {
                using (Dialogs dialogs = new Dialogs())
                using (AdminProgram admin = Loaded(dialogs))
                {
                    // "LET" is given the ID "INV", which another template already has.
                    Navigate(admin, admin.Templates.TemplateGridPanel.Grid, admin.NavigateTemplate, "TemplateUniqueID", "LET");
                    admin.Templates.TemplateDetailsPanel.UniqueIDBox.Text = "INV";
                    // The menu's outcome is read from admin.SaveAll below.
                    admin.Menu.SaveTemplatesMenu.PerformClick();

                    Assert.True(admin.SaveAll.IsCancelled);
                    Assert.Equal(new[] { Resources.CannotSaveDataValidationError }, dialogs.Messages);
                }
            });
            // Both stored IDs are unchanged after the refused save.
            Assert.Equal(new[] { "INV", "LET" }, DataFile().TemplateData.Select().Cast<TemplateDataRow>().Select(t => t.TemplateUniqueID).OrderBy(i => i));
        }
    }
}
