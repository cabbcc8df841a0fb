using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace DrabeTia.Client
{
    /// <summary>
    /// The chart of a report: the jobs the report wizard left in the view of the job list, counted
    /// by the grouping the wizard chose (typist, author, department, job type or typing group),
    /// each group named from the lookup data. The counts are listed and drawn as bars.
    /// </summary>
    public partial class ChartingForm : XtraForm
    {
        /// <summary>
        /// Per grouping table: the job column, and the lookup table's id and name columns.
        /// </summary>
        private static readonly Dictionary<string, string[]> Groupings = new Dictionary<string, string[]>
        {
            { "TRANS", new[] { "J_TRANS", "T_ID", "T_NAME" } },
            { "AUTHOR", new[] { "J_AUTHOR", "A_ID", "A_NAME" } },
            { "DEPT", new[] { "J_DEPT", "D_ID", "D_DESC" } },
            { "JOBTYPE", new[] { "J_JOBTYPE", "JT_ID", "JT_DESC" } },
            { "TRANGRP", new[] { "J_TGROUP", "TG_ID", "TG_DESC" } },
        };

        private readonly List<KeyValuePair<string, int>> counts = new List<KeyValuePair<string, int>>();

        public ChartingForm(DataTable jobsData, DataSet lookupData, FormMain formMain, string tableName)
        {
            this.InitializeComponent();

            string[] grouping = Groupings[tableName];
            DataTable lookup = lookupData.Tables[tableName];
            foreach (var group in jobsData.DefaultView.Cast<DataRowView>().GroupBy(job => job[grouping[0]]).OrderBy(group => group.Key))
            {
                DataRow named = lookup.Rows.Cast<DataRow>().FirstOrDefault(row => Equals(Convert.ToString(row[grouping[1]]), Convert.ToString(group.Key)));
                string name = named != null ? Convert.ToString(named[grouping[2]]) : Convert.ToString(group.Key);
                this.counts.Add(new KeyValuePair<string, int>(name, group.Count()));
                this.listViewCounts.Items.Add(new ListViewItem(new[] { name, group.Count().ToString() }));
            }
        }

        private void panelControlChart_Paint(object sender, PaintEventArgs e)
        {
            if (this.counts.Count == 0)
            {
                return;
            }

            const int margin = 8;
            int most = this.counts.Max(count => count.Value);
            int rowHeight = Math.Max(1, Math.Min(28, (this.panelControlChart.ClientSize.Height - 2 * margin) / this.counts.Count));
            int labelWidth = this.panelControlChart.ClientSize.Width / 3;
            int barSpace = this.panelControlChart.ClientSize.Width - labelWidth - 3 * margin - 40;
            for (int i = 0; i < this.counts.Count; i++)
            {
                int top = margin + i * rowHeight;
                int width = most == 0 ? 0 : barSpace * this.counts[i].Value / most;
                e.Graphics.DrawString(this.counts[i].Key, this.Font, SystemBrushes.ControlText, new RectangleF(margin, top, labelWidth, rowHeight));
                e.Graphics.FillRectangle(SystemBrushes.Highlight, labelWidth + 2 * margin, top + 2, width, rowHeight - 4);
                e.Graphics.DrawString(this.counts[i].Value.ToString(), this.Font, SystemBrushes.ControlText, labelWidth + 3 * margin + width, top);
            }
        }

        private void panelControlChart_Resize(object sender, EventArgs e)
        {
            this.panelControlChart.Invalidate();
        }
    }
}
