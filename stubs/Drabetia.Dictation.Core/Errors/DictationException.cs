// Stand-in for DictationException of the dictation core library (Drabetia.Dictation.Core.Errors), which is not
// in the repository: the error the dictation libraries raise for a fault of their own.
using System;

namespace Drabetia.Dictation.Core.Errors
{
    [Serializable]
    public class DictationException : Exception
    {
        public DictationException(string message)
            : base(message)
        {
        }
    }
}
