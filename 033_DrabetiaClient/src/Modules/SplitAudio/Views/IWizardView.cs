/*
 * Wizard navigation contract: the selected page index, the help and next text, help visibility,
 * and next and previous page calls that each take a cancellation flag.
 */
namespace DrabeTia.Client.Modules.SplitAudio.Views
{
    public interface IWizardView
    {
        int SelectedPageIndex { get; set; }
        string HelpText { get; set; }
        string NextText { get; set; }
        bool HelpVisible { get; set; }

        void NextPage(bool isCancelled);

        void PrevPage(bool isCancelled);
    }
}
