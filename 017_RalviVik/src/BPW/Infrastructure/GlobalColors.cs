/*
 * Designer colours for links and connection points: timeout links are red, the other parts shades
 * of gray. The fields are static and not readonly, so a change anywhere affects every later
 * reader.
 */
using System.Windows.Media;

namespace RalviVik.BPW.Infrastructure
{
    [System.Serializable]
    public struct GlobalColors
    {
        public struct WorkflowDesignerColors
        {
            public static Color NormalLink = Colors.Gray;
            public static Color TimeoutLink = Colors.Red;
            public static Color ConnectionPointBorder = Colors.Gray;
            public static Color ConnectionPointBorderSelected = Colors.DarkGray;
            public static Color ConnectionPointBackground = Colors.LightGray;
        }
    }
}
