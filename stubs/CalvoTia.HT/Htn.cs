// Stand-in for CalvoTia.HT.Htn, the HTML add-on of the CalvoTia Tern editor (outside code, not to be had).
// Its one caller (024's AYTTern) only binds it to an editor, so that is all it does.
using CalvoTia.TE;

namespace CalvoTia.HT
{
    public class Htn
    {
        private readonly Tern tern;

        public Htn(Tern tern)
        {
            this.tern = tern;
        }
    }
}
