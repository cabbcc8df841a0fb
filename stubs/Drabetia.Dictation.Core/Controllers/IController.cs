// Stand-in for IController of the dictation core library (Drabetia.Dictation.Core.Controllers), which is not
// in the repository: the marker the client's controllers implement (they share no member).
namespace Drabetia.Dictation.Core.Controllers
{
    public interface IController
    {
    }
}
