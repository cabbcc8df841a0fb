// Stand-in for IDialogView of the dictation core library (Drabetia.Dictation.Core.Views), which is not in the
// repository: a modal view over a model, shown with or without an owner window.
namespace Drabetia.Dictation.Core.Views
{
    public interface IDialogView<TModel, TOwner>
    {
        TModel Model { get; set; }

        DialogResult ShowDialog();

        DialogResult ShowDialog(TOwner owner);
    }
}
