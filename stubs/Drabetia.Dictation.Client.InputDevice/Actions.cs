// Stand-in for the actions of the dictation system's input-device library (DrabeTia.Client.InputDevice),
// which can't be had: what a device button can ask for (play, stop, wind, ...), each with the action
// that undoes it (a held button does the one on press and the other on release). Actions are
// compared by name, so an action read back from a saved mapping equals the library's own.
using System;

namespace DrabeTia.Client.InputDevice
{
    [Serializable]
    public class Action
    {
        private readonly string name;
        private readonly string displayName;
        private Action complimentaryAction;

        protected Action(string name, string displayName)
        {
            this.name = name;
            this.displayName = displayName;
        }

        public string Name
        {
            get { return name; }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        /// <summary>The action that ends this one (for a held or toggled button); null if none.</summary>
        public Action ComplimentaryAction
        {
            get { return complimentaryAction; }
            internal set { complimentaryAction = value; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as Action;
            return !ReferenceEquals(other, null) && other.name == name;
        }

        public override int GetHashCode()
        {
            return name == null ? 0 : name.GetHashCode();
        }

        public static bool operator ==(Action left, Action right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(Action left, Action right)
        {
            return !(left == right);
        }

        public override string ToString()
        {
            return displayName;
        }
    }

    /// <summary>An action the client itself carries out on the job's audio.</summary>
    [Serializable]
    public class SystemAction : Action
    {
        public SystemAction(string name, string displayName)
            : base(name, displayName)
        {
        }
    }

    public static class Actions
    {
        public static readonly SystemAction NONE = new SystemAction("NONE", "None");
        public static readonly SystemAction PLAY = new SystemAction("PLAY", "Play");
        public static readonly SystemAction STOP = new SystemAction("STOP", "Stop");
        public static readonly SystemAction PAUSE = new SystemAction("PAUSE", "Pause");
        public static readonly SystemAction RESUME = new SystemAction("RESUME", "Resume");
        public static readonly SystemAction FASTFORWARD = new SystemAction("FASTFORWARD", "Fast forward");
        public static readonly SystemAction FASTREWIND = new SystemAction("FASTREWIND", "Fast rewind");
        public static readonly SystemAction STEPFORWARD = new SystemAction("STEPFORWARD", "Step forward");
        public static readonly SystemAction STEPREWIND = new SystemAction("STEPREWIND", "Step rewind");
        public static readonly SystemAction RECORD = new SystemAction("RECORD", "Record");

        static Actions()
        {
            PLAY.ComplimentaryAction = STOP;
            RESUME.ComplimentaryAction = PAUSE;
            PAUSE.ComplimentaryAction = RESUME;
            FASTFORWARD.ComplimentaryAction = STOP;
            FASTREWIND.ComplimentaryAction = STOP;
            RECORD.ComplimentaryAction = STOP;
        }
    }
}
