using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalviVik.MFP.RALRIVEX.Administration
{
    /// <summary>
    /// Every action event passes the raising action as its only argument.
    /// </summary>
    public delegate void ActionHandler(IAction sender);
    /// <summary>
    /// None is zero, so a default value means no image size was chosen.
    /// </summary>
    public enum ActionImageSize { None = 0, Small_16x16, Medium_23x23, Large_32x32 };

    /// <summary>
    /// A command that can be executed, cancelled, nested in other actions and shown through any
    /// number of representators.
    /// </summary>
    public interface IAction :
        IDisposable
    {
        /// <summary> Run action's body. </summary>
        void execute();
        /// <summary> Run action's body. </summary>
        /// <param name="param"> Method parameter. </param>
        void execute(object param);
        /// <summary> Run action's body. </summary>
        /// <param name="paramsList"> Method parameters list. </param>
        void execute(object[] paramsList);
        /// <summary> Method may be called: - after last execute call,
        /// - after action was canceled,
        /// - after error occurred during execute,
        /// If your execute method runs in separate thread, call this in the end of thread. </summary>
        void endExecute();
        /// <summary> Use this to cancel operation's long procedures or to cancel waiting for execute. </summary>
        void cancel();

        /// <summary> Add action's representator. </summary>
        void addRepresentator(IActionRepresentator representator);
        /// <summary> Remove action's representator. </summary>
        void removeRepresentator(IActionRepresentator representator);
        /// <summary> Add action's representation image. </summary>
        void addRepresentationImage(System.Drawing.Image image, ActionImageSize imageSize);
        /// <summary> Clear action's representation images. </summary>
        void clearRepresentators();

        /// <summary> Add nested action to this action. </summary>
        /// <param name="action"> Nested action. </param>
        void addNestedAction(IAction action);
        /// <summary> Add nested action to this action and insert it to specified position. </summary>
        /// <param name="action"> Nested action. </param>
        /// <param name="position"> Position, where to insert nested action. </param>
        void addNestedAction(IAction action, int position);
        /// <summary> Remove nested action. </summary>
        void removeNestedAction(IAction action);

        /// <summary> Event, fired when action execution starts. </summary>
        event ActionHandler ActionStart;
        /// <summary> Event, fired when action execution ends. </summary>
        event ActionHandler ActionEnd;
        /// <summary> Event, fired when action execution is canceled. </summary>
        event ActionHandler ActionCancelled;
        /// <summary> Event, fired when an error occurs during action execution. </summary>
        event ActionHandler ActionError;

        /// <summary> Is this action allowed?. </summary>
        bool Available { get; set; }
        /// <summary> Is this action enabled?. </summary>
        bool Enabled { get; set; }
        /// <summary> Action's flag state. </summary>
        bool State { get; set; }
        /// <summary> The code of the action. </summary>
        long Code { get; }
        /// <summary> The name of the action. </summary>
        string Name { get; set; }
        /// <summary> Action's tooltip text. </summary>
        string ToolTipText { get; set; }
        /// <summary> Enable to use ToolTipManager. </summary>
        System.Windows.Forms.ToolTip ToolTipManager { get; set; }
        /// <summary> Parent action. </summary>
        IAction ParentAction { get; set; }
        /// <summary> Are there any asynchronic call in progress?. </summary>
        bool QueryState { get; }
        /// <summary> Should be asynchronic calls executed sequently?. </summary>
        bool SequentAsyncCalls { get; }
        /// <summary> Was execution canceled?. </summary>
        bool IsCancelled { get; set; }

        /// <summary>
        /// Actions are nested into a tree through the add and remove methods and ParentAction; this
        /// array exposes the current children.
        /// </summary>
        IAction[] NestedActions { get; }
        /// <summary>
        /// Each representator shows this action's name, tooltip, state, enablement and image.
        /// </summary>
        IActionRepresentator[] Representators { get; }
    }

    /// <summary>
    /// A visual element, such as a menu item or button, that displays an action and mirrors its
    /// properties.
    /// </summary>
    public interface IActionRepresentator
    {
        #region Represented action
        /// <summary>
        /// The action whose properties this representator displays.
        /// </summary>
        IAction RepresentedAction { get; set; }
        #endregion //Represented action

        #region Representator properties
        #region Visibility
        /// <summary>
        /// Corresponds to the action's Available flag rather than to a property of the same name.
        /// </summary>
        bool Visible { get; set; }
        #endregion //Visibility

        #region Enablement
        bool Enabled { get; set; }
        #endregion //Enablement

        #region Action state
        bool State { get; set; }
        #endregion //Action state

        #region Action name
        string Name { get; set; }
        #endregion //Action name

        #region Action tooltip's text
        string ToolTipText { get; set; }
        #endregion //Action tooltip's text

        #region Action image
        System.Drawing.Image ActionImage { get; set; }
        #endregion //Action image

        #region Action image size
        /// <summary>
        /// Tells which of the action's images, added per size, this representator displays.
        /// </summary>
        ActionImageSize ActionImageSize { get; set; }
        #endregion //Action image size
        #endregion //Representator properties


    }
}
