/*
 * A component hidden from the designer that holds display text, a name, a description, an enabled
 * flag and an IOptionView reference, and shows its Text when converted to a string.
 */
using System.ComponentModel;

namespace DrabeTia.Windows.Forms
{
    [DesignTimeVisible(false)]
    public class OptionView : Component
    {
        public OptionView()
        {
            // Instances start enabled, so callers must clear Enabled explicitly.
            this.Enabled = true;
        }

        public IOptionView View { get; set; }

        [Localizable(true)]
        public string Text { get; set; }

        public string Name { get; set; }

        [Localizable(true)]
        public string Description { get; set; }

        public override string ToString()
        {
            return this.Text;
        }

        public bool Enabled { get; set; }
    }
}
