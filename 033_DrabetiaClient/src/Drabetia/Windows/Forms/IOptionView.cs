/*
 * Describes an options page as an IComponent with a Changed event, an IsDirty flag, begin, commit
 * and rollback transaction calls, and a text Filter whose matching controls Matches exposes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DrabeTia.Windows.Forms {

    public interface IOptionView : IComponent {

        event System.EventHandler Changed;

        bool IsDirty { get; }

        void BeginTransaction();
        void CommitTransaction();
        void RollbackTransaction();

        bool Filter(string query);
        ICollection<Control> Matches { get; }
    }
}
