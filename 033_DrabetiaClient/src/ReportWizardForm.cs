/*
 * Lets the user pick one grouping (typist, author, department, job type or typist group) and then
 * the values to report on, and narrows the jobs view to those values before opening a charting
 * window. Moving from the first page to the second calls filterTableData, which builds
 * dtFilterTable from the distinct job values and filters the matching lookup table to them. That
 * lookup table is bound to the checked list. On Finish, createReportData turns the checked items
 * into an IN filter on the jobs view and passes it to the main form. It then shows ChartingForm
 * modally and closes this form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DrabeTia.Libraries.Diagnostics;

using Drabetia.Dictation.Data;

using DevExpress.XtraEditors;

namespace DrabeTia.Client
{
    public partial class ReportWizardForm : DevExpress.XtraEditors.XtraForm
    {
        // strings for the filter grid
        private string filterString = string.Empty;
        /// <summary>
        /// Set by filterTableData when the second page is entered. Its TableName later chooses the
        /// job column to filter and is also passed to ChartingForm.
        /// </summary>
        DataTable dtFilterTable;

        // member variables to hold the form data
        FormMain formMain;
        /// <summary>
        /// Held by reference, so the RowFilter set in createReportData changes the view of the
        /// caller's table too.
        /// </summary>
        DataTable jobsData;
        DataSet lookupData;

        /// <summary>
        /// Only stores the inputs. Any exception is logged and swallowed, so the form can still be
        /// shown even if setup failed.
        /// </summary>
        public ReportWizardForm(DataTable jobs, DataSet lookupData, FormMain formMain)
        {
            try
            {
                InitializeComponent();

                jobsData = jobs;
                this.formMain = formMain;
                this.lookupData = lookupData;

            }
            catch (Exception ex)
            {
                Logger.Error("Error in ReportWizardForm", ex);
            }
        }

        // user has changed the "select all" checkbox in the filter window
        private void checkEditSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Uses dtFilterTable's row count as the number of list items. Before the second
                // page has been entered, dtFilterTable is null and the resulting exception is
                // logged.
                for (int i = 0; i < dtFilterTable.Rows.Count; i++)
                {
                    checkedListBoxSelectItems.SetItemChecked(i, checkEditSelectAll.Checked);
                }

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in checkEditSelectAll_CheckedChanged", ex);
            }
        }

        // used to build the correct list of items the user can selct from
        private void wizardControl1_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            try
            {
                // user is leaving the first window, so select the list of things to filter by
                // based on the radio button selection they made

                if (e.Page.Equals(wizardPage2) && e.PrevPage.Equals(wizardPage1))
                {
                    // ensure the "select all" checkbox is unchecked

                    checkEditSelectAll.Checked = false;

                    // Each branch follows the same pattern. It shows a name or description column,
                    // keeps the ID column as the value, and binds the lookup table's DefaultView,
                    // which filterTableData has already filtered to the IDs present in the jobs.
                    if (radioButtonTypist.Checked)
                    {
                        checkedListBoxSelectItems.DisplayMember = "T_NAME";
                        checkedListBoxSelectItems.ValueMember = "T_ID";

                        DataTable dt = filterTableData("TRANS");

                        // Sorting the same DefaultView keeps the row filter applied in
                        // filterTableData, so the list shows only used entries, ordered by name.
                        dt.DefaultView.Sort = "T_NAME";
                        checkedListBoxSelectItems.DataSource = dt.DefaultView;
                    }
                    else if (radioButtonAuthor.Checked)
                    {
                        checkedListBoxSelectItems.DisplayMember = "A_NAME";
                        checkedListBoxSelectItems.ValueMember = "A_ID";

                        DataTable dt = filterTableData("AUTHOR");

                        dt.DefaultView.Sort = "A_NAME";
                        checkedListBoxSelectItems.DataSource = dt.DefaultView;
                    }
                    else if (radioButtonDepartment.Checked)
                    {
                        checkedListBoxSelectItems.DisplayMember = "D_DESC";
                        checkedListBoxSelectItems.ValueMember = "D_ID";

                        DataTable dt = filterTableData("DEPT");

                        dt.DefaultView.Sort = "D_DESC";
                        checkedListBoxSelectItems.DataSource = dt.DefaultView;
                    }
                    else if (radioButtonJobType.Checked)
                    {
                        checkedListBoxSelectItems.DisplayMember = "JT_DESC";
                        checkedListBoxSelectItems.ValueMember = "JT_ID";

                        DataTable dt = filterTableData("JOBTYPE");

                        dt.DefaultView.Sort = "JT_DESC";
                        checkedListBoxSelectItems.DataSource = dt.DefaultView;
                    }
                    else if (radioButtonTypistGroup.Checked)
                    {
                        checkedListBoxSelectItems.DisplayMember = "TG_DESC";
                        checkedListBoxSelectItems.ValueMember = "TG_ID";

                        DataTable dt = filterTableData("TRANGRP");

                        dt.DefaultView.Sort = "TG_DESC";
                        checkedListBoxSelectItems.DataSource = dt.DefaultView;
                    }
                    else  // should never happen, but if it does .... 
                    {
                        // No grouping is selected, so the move to the item page is refused.
                        System.Media.SystemSounds.Exclamation.Play();
                        e.Cancel = true;
                    }
                }

                // if the user leaves the second window without selecting anything, alert them

                if (e.Page.Equals(completionWizardPage1) && e.PrevPage.Equals(wizardPage2) && checkedListBoxSelectItems.CheckedItems.Count == 0)
                {
                    // Entering the completion page with nothing checked is refused, so
                    // createReportData is never reached from this page with an empty list.
                    System.Media.SystemSounds.Exclamation.Play();
                    e.Cancel = true;
                }

            }
            catch (Exception ex)
            {
                DrabeTia.Libraries.Diagnostics.Logger.Error("Error in wizardControl1_SelectedPageChanging", ex);
                // After any failure while building the list, the wizard returns to the grouping
                // page.
                wizardControl1.SelectedPage = wizardPage1;
            }

        }

        // user cancelled the wizard
        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                Logger.Error("Error in wizardControl1_CancelClick", ex);
            }
        }

        // show report results
        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            try
            {
                // The jobs view is filtered and handed to the main form before the chart opens, so
                // ChartingForm receives jobsData with the new RowFilter already applied.
                createReportData();

                // now open the charting window
                this.Visible = false;

                ChartingForm cf = new ChartingForm(jobsData, lookupData, formMain, dtFilterTable.TableName);

                this.Hide();
                // ShowDialog blocks until the chart is closed. Only then is this wizard closed and
                // the chart form disposed.
                cf.ShowDialog();
                this.Close();
                cf.Dispose();

            }
            catch (System.Exception ex)
            {
                Logger.Error("Error in wizardControl1_FinishClick", ex);
                this.Close();
            }
        }

        // shared code to filter the job lists using the filter table data
        private void createReportData()
        {
            // build the filter for the grid

            filterString = "(";

            // Appends each non-null, non-empty checked item's string form followed by a comma. For
            // example, items "3" and "7" give "(3,7,".
            for (int i = 0; i < checkedListBoxSelectItems.CheckedItems.Count; i++)
            {
                if (checkedListBoxSelectItems.CheckedItems[i] != null && checkedListBoxSelectItems.CheckedItems[i].ToString().Length > 0)
                {
                    filterString = filterString + checkedListBoxSelectItems.CheckedItems[i].ToString() + ",";
                }
            }
            // Drops the trailing comma, turning "(3,7," into "(3,7".
            filterString = filterString.TrimEnd(new char[] { ',' });

            // The string still holds at least "(", so ")" is appended in every case. With no
            // usable items the result is "()".
            if (filterString.Length > 0)
            {
                filterString += ")";
            }


            // now set the job list filter

            string jobFilter;

            // Maps the filter table name to the matching job column. For example, "AUTHOR" with
            // "(3,7)" gives "J_AUTHOR in (3,7)".
            switch (dtFilterTable.TableName)
            {
                case "TRANS":
                    jobFilter = "J_TRANS in " + filterString;
                    break;
                case "AUTHOR":
                    jobFilter = "J_AUTHOR in " + filterString;
                    break;
                case "DEPT":
                    jobFilter = "J_DEPT in " + filterString;
                    break;
                case "JOBTYPE":
                    jobFilter = "J_JOBTYPE in " + filterString;
                    break;
                case "TRANGRP":
                    jobFilter = "J_TGROUP in " + filterString;
                    break;
                default:
                    throw new System.Exception("Unknown table");
            }

            // Any filter already on the jobs view is kept by ANDing it in parentheses. Each
            // finished wizard therefore narrows the view further rather than replacing it.
            if (jobsData.DefaultView.RowFilter.Length > 0) // add the new filter to the old one
            {
                jobsData.DefaultView.RowFilter = jobFilter + " and (" + jobsData.DefaultView.RowFilter + ")";
            }
            else
            {
                jobsData.DefaultView.RowFilter = jobFilter;
            }

            // The main form receives the filtered table, the grouping name and the bare "(…)"
            // list.
            formMain.NewReport(jobsData, dtFilterTable.TableName, filterString);  // pass it to the main form
        }

        // refresh the filter table data, based on the selected criteria type
        private DataTable filterTableData(string tableName)
        {
            DataSetHelper helper = new DataSetHelper();
            string fieldName = string.Empty;

            // create the filter list

            switch (tableName)
            {
                case "TRANS":
                    // Each case collects the distinct values of one job column. It also records
                    // the ID column of the lookup table with the same name, and these are matched
                    // in the RowFilter below.
                    dtFilterTable = helper.SelectDistinct(tableName, jobsData, "J_TRANS");
                    fieldName = "T_ID";
                    break;
                case "AUTHOR":
                    dtFilterTable = helper.SelectDistinct(tableName, jobsData, "J_AUTHOR");
                    fieldName = "A_ID";
                    break;
                case "DEPT":
                    dtFilterTable = helper.SelectDistinct(tableName, jobsData, "J_DEPT");
                    fieldName = "D_ID";
                    break;
                case "JOBTYPE":
                    dtFilterTable = helper.SelectDistinct(tableName, jobsData, "J_JOBTYPE");
                    fieldName = "JT_ID";
                    break;
                case "TRANGRP":
                    dtFilterTable = helper.SelectDistinct(tableName, jobsData, "J_TGROUP");
                    fieldName = "TG_ID";
                    break;
                default:
                    throw new System.Exception("Unknown table");
            }

            // Overwrites the filterString field here, but createReportData rebuilds it from the
            // checked items before using it.
            if (dtFilterTable != null)
            {
                // set the filter on the lookup data table
                filterString = buildFilterList(dtFilterTable);
                // Restricts the lookup table to rows whose ID occurs in the jobs. For example,
                // distinct typists 3 and 7 give "T_ID in (3,7)". This replaces any filter left
                // from an earlier pass through the wizard.
                lookupData.Tables[tableName].DefaultView.RowFilter = fieldName + " in " + filterString;
            }
            else
            {
                throw new System.Exception("No table data produced");
            }

            // Returns the whole lookup table. Callers bind its DefaultView, which carries the
            // filter just set.
            return lookupData.Tables[tableName];
        }

        // build a '(a,b,c)' filter string for an IN clause from the values in the first column
        private string buildFilterList(DataTable dtFilterTable)
        {
            // Values are inserted without quotes, so the list suits numeric ID columns.
            string filter = "(";

            foreach (DataRow dr in dtFilterTable.Rows)
            {
                // Skips null and empty first-column values. Rows 3, null and 7 therefore produce
                // "(3,7)".
                if (!dr.IsNull(0) && dr[0].ToString().Length > 0)
                {
                    filter = filter + dr[0].ToString() + ",";
                }
            }

            filter = filter.TrimEnd(new char[] { ',' });
            // Always closes the list, so a table with no usable values yields "()".
            filter += ")";
            return filter;
        }
    }
}
