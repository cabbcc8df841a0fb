namespace DrabeTia.Windows.Forms
{
    partial class SearchTextEdit
    {

        #region Component Designer generated code

        

        #endregion
    }
}
