/*
 * Process-wide static properties shared by any code that uses them. Each starts at its type's
 * default: null, DateTime.MinValue or false.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DrabeTia.Client
{
    public class StaticClassMembers
    {
        public static GridHitInfo hitInfo { get; set; }
        public static DateTime lastUserActivity { get; set; }
        public static bool formFirstTimeInitializeDone { get; set; }
        public static bool propertiesWereVisibleLastTime { get; set; }
    }
}
