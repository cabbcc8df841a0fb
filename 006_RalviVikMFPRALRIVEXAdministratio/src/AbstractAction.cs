/*
 * Implements the base of a command object that can stand alone or act as a composite of nested
 * actions, with its UI representators kept in sync. Setting Available, Enabled, Name, ToolTipText
 * or State pushes the value onto every representator, and Available and Enabled also cascade to
 * nested actions. execute copies parameters, locks the nested list, raises ActionStart and then
 * runs nested actions either one after another or all at once. The run finishes through ActionEnd,
 * ActionCancelled or ActionError. For composites these fire when the started-nested list empties.
 * A leaf action must finish itself by calling endExecute, or cancel.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;



namespace RalviVik.MFP.RALRIVEX.Administration
{
	public abstract class AbstractAction : IAction, IDisposable
	{
        public const string BACKGROUND_COLOR = ".BackgroundColor";
        public const string UI_COLOR_SETTINGS = "UIColorSettings";

		#region Event handlers
		event ActionHandler m_ActionStart;
		event ActionHandler m_ActionEnd;
		event ActionHandler m_ActionCancelled;
		event ActionHandler m_ActionError;

		public event ActionHandler ActionStart
		{
			add		  { m_ActionStart += value; }
			remove    { m_ActionStart -= value; }
		}
		public event ActionHandler ActionEnd
		{
			add       { m_ActionEnd += value; }
			remove    { m_ActionEnd -= value; }
		}
		public event ActionHandler ActionCancelled
		{
			add       { m_ActionCancelled += value; }
			remove    { m_ActionCancelled -= value; }
		}
		public event ActionHandler ActionError
		{
			add       { m_ActionError += value; }
			remove    { m_ActionError -= value; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// The flag picks one of two handler sets, sequential or parallel, and only that set is
		/// wired to nested actions later. The image table is sized to the number of ActionImageSize
		/// names. A new action starts enabled = false, so representators added before Enabled is
		/// set appear disabled.
		/// </summary>
		public AbstractAction(bool bSequentExecution)
		{
			m_code = 0;
			m_paramsList = null;

			m_representators = new ArrayList();
			m_images = new Hashtable(Enum.GetNames(typeof(ActionImageSize)).Length);

			m_bAvailable = true;
			m_bCancelled = false;
			m_bEnabled = false;
            m_bState = false;

			m_bEnabledState = m_bEnabled;

			m_bLocked = false;
		
			m_sequentAsyncCalls = bSequentExecution;
	
			m_actionName = null;

			m_toolTipManager	= null;
			m_toolTipText = null;

			m_bErrorOccuredInNestedAction = false;
			m_parentAction = null;

			m_nestedActions = new ArrayList();
			m_startedNestedActions = new ArrayList();

			if (m_sequentAsyncCalls)
			{
				m_onSequentNestedActionEnd = new ActionHandler(onSequentNestedActionEnd);
				m_onSequentNestedActionCancelled = new ActionHandler(onSequentNestedActionCancelled);
				m_onSequentNestedActionError = new ActionHandler(onSequentNestedActionError);

				m_onNestedActionEnd = null;				
				m_onNestedActionError = null;
			}
			else
			{
				m_onNestedActionEnd = new ActionHandler(onNestedActionEnd);
				m_onNestedActionCancelled = new ActionHandler(onNestedActionCancelled);
				m_onNestedActionError = new ActionHandler(onNestedActionError);
			
				m_onSequentNestedActionEnd = null;
				m_onSequentNestedActionError = null;
			}
		}
		#endregion

		#region IDisposable methods
		public void Dispose()
		{
			dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion

		#region IAction Members
		public long Code
		{
			get { return m_code; }
		}

		public IAction[] NestedActions
		{
			get { return (IAction[])m_nestedActions.ToArray(typeof(IAction)); }
		}

		public IActionRepresentator[] Representators
		{
			get { return (IActionRepresentator[])m_representators.ToArray(typeof(IActionRepresentator)); }
		}

		/// <summary>
		/// Setting the manager applies each representator's tooltip at once, but only to
		/// representators that are Controls and already have tooltip text.
		/// </summary>
		public ToolTip ToolTipManager
		{
			set
			{
				m_toolTipManager = value;
				foreach (IActionRepresentator representator in m_representators)
				{
                    Control ctrrl = representator as Control;
					if ((ctrrl != null) && (representator.ToolTipText != null))
						m_toolTipManager.SetToolTip(ctrrl, representator.ToolTipText);
				}
			}
			get { return m_toolTipManager; }
		}

		public bool Available
		{
			set
			{
				m_bAvailable = value;
				foreach (IActionRepresentator representator in m_representators)
					representator.Visible = m_bAvailable;
				
				// NestedActions is a fresh array copy, so this loop is unaffected if the nested
				// list changes during the cascade.
				foreach (IAction nestedAction in NestedActions)
					nestedAction.Available = m_bAvailable;
			}
			get { return m_bAvailable; }
		}

		public bool Enabled
		{
			set
			{
				m_bEnabled = value;
				foreach (IActionRepresentator representator in m_representators)
					representator.Enabled = m_bEnabled;
				
				foreach (IAction nestedAction in NestedActions)
					nestedAction.Enabled = m_bEnabled;
			}
			get { return m_bEnabled; }
		}

		public string Name
		{
			set
			{
				m_actionName = value;
				foreach (IActionRepresentator representator in m_representators)
					representator.Name = m_actionName;
			}
			get { return m_actionName; }
		}

		public string ToolTipText
		{
			set
			{
				m_toolTipText = value;
				foreach (IActionRepresentator representator in m_representators)
					representator.ToolTipText = m_toolTipText;
			}
			get { return m_toolTipText; }
		}

        public virtual bool QueryState
        {
            get { return true; }
        }

		public bool SequentAsyncCalls
		{
			get { return m_sequentAsyncCalls; }
		}

        public bool State
        {
            get
            {
                return m_bState;
            }
            set
            {
                // Unchanged values return early, so representators are touched only on a real
                // change.
                if (m_bState == value)
                    return;

                m_bState = value;
                foreach (IActionRepresentator representator in m_representators)
                    representator.State =value;
            }
        }


		public void execute(object param)
		{
			object[] paramsList = new object[1];
			paramsList[0] = param;

			execute(paramsList);
		}

		/// <summary>
		/// Every nested AbstractAction keeps its own copy of the array. Clearing parameters in one
		/// of them leaves the others intact.
		/// </summary>
		public void execute(object[] paramsList)
		{
			setParameters(paramsList);

			foreach (IAction nestedAction in NestedActions)
			{
				if (nestedAction is AbstractAction)
					((AbstractAction)nestedAction).setParameters(paramsList);
			}
			
			execute();
		}

		/// <summary>
		/// Resets the cancelled flag on the whole nested tree, then snapshots Enabled for a later
		/// cancel. If an ActionStart handler or onActionStart cancels the action, no nested action
		/// is started. For an action with no nested actions nothing more happens here, and
		/// completion is left to endExecute.
		/// </summary>
		public void execute()
		{
			((IAction)this).IsCancelled = false;
			storeEnabledState();

			triggerActionStart();				

			if (!m_bCancelled)
                executeNested();
        }

		/// <summary>
		/// Meant only for leaf actions. On a composite the thrown exception is caught just below,
		/// so the caller sees ActionError instead of an exception. An exception from onActionEnd or
		/// an ActionEnd handler is reported the same way.
		/// </summary>
		public void endExecute()
		{
			try
			{
				if (m_nestedActions.Count > 0)
					throw new InvalidOperationException("In case of composite action endExecuteAsync method is called internally!");

				onActionEnd();
			}
			catch (Exception)
			{	
				onActionError();
			}
		}

		/// <summary>
		/// A second call returns at once. Representators get back the Enabled value stored when
		/// execution began. Started nested actions are cancelled from a copy, because their
		/// cancellation callbacks remove them from the live list. The parent's own ActionCancelled
		/// comes from those callbacks, so handlers are detached only after the loop. With nothing
		/// started, the cancellation is raised directly.
		/// </summary>
		public void cancel()
		{
			if (m_bCancelled)
				return;

			m_bCancelled = true;
			
			foreach (IActionRepresentator representator in m_representators)
			{
                representator.Enabled = m_bEnabledState;
			}

			if ((m_startedNestedActions != null) && (m_startedNestedActions.Count >0 ))
			{					
				foreach (IAction nestedAction in m_startedNestedActions.ToArray())
					nestedAction.cancel();
			}
			else
				onActionCancelled();		

			clearActionEventHandlers();
		}
		
		/// <summary>
		/// Ignored while the action is running (locked from start until end, cancel or error). The
		/// nested action inherits this action's current Enabled value and gets this action as its
		/// parent.
		/// </summary>
		public void addNestedAction(IAction action)
		{
			if (m_bLocked)
				return;
		
			m_nestedActions.Add(action);
			action.Enabled = Enabled;

			action.ParentAction = this;
		}

        public void addNestedAction(IAction action, int position)
        {
            if (m_bLocked)
                return;

            m_nestedActions.Insert(position,action);
            action.Enabled = Enabled;

            action.ParentAction = this;
        }

		public void removeNestedAction(IAction action)
		{
			if (m_bLocked)
				return;
			
			m_nestedActions.Remove(action);
			action.ParentAction = null;
		}

		/// <summary>
		/// Fills only what the representator lacks. The registered image for its size is used only
		/// when it has no image, and the name and tooltip only when empty. Visible, Enabled and
		/// State are always overwritten.
		/// </summary>
		public void addRepresentator(IActionRepresentator representator)
		{			
			if (representator.ActionImage == null)
                representator.ActionImage = m_images[representator.ActionImageSize] as Image;
				
			representator.Visible = Available;
           	representator.Enabled = Enabled;
            representator.State   = State;

			if ((representator.Name == null) || (representator.Name.Length == 0))
				representator.Name = Name;
			representator.RepresentedAction = this;

			if ((representator.ToolTipText == null) || (representator.ToolTipText.Length == 0))
				representator.ToolTipText = ToolTipText;

			if (m_toolTipManager != null)
			{
                Control ctrrl = representator as Control;
				if ((ctrrl != null) && (representator.ToolTipText != null))
					m_toolTipManager.SetToolTip(ctrrl, representator.ToolTipText);
			}
			
			m_representators.Add(representator);			
		}

		public void removeRepresentator(IActionRepresentator representator)
		{
			if (m_representators.Contains(representator))
			{
				m_representators.Remove(representator);
				
				representator.ActionImage = null;
				representator.ActionImageSize = ActionImageSize.None;
				
				representator.Enabled = false;
				representator.Name = null;

				representator.RepresentedAction = null;
				representator.ToolTipText = null;
			}
		}

		public void clearRepresentators()
		{
			foreach (IActionRepresentator representator in m_representators)
			{
				representator.ActionImage = null;
				representator.ActionImageSize = ActionImageSize.None;
				
				representator.Enabled = false;
				representator.Name = null;

				representator.RepresentedAction = null;
				representator.ToolTipText = null;
			}
			
			m_representators.Clear();
		}

		/// <summary>
		/// Stores or replaces the image for one size. Representators already added keep their
		/// image, and only later addRepresentator calls pick this up.
		/// </summary>
		public void addRepresentationImage(Image image, ActionImageSize imageSize)
		{
            m_images[imageSize] = image;
		}
		#endregion
		
		#region IAction Members
		IAction IAction.ParentAction
		{
			set { m_parentAction = value; }
			get {return m_parentAction; }
		}

		/// <summary>
		/// Setting the flag recurses through every nested action, so one assignment resets or marks
		/// the whole tree.
		/// </summary>
		bool IAction.IsCancelled
		{
			set 
			{ 
				m_bCancelled = value;
				foreach (IAction nestedAction in m_nestedActions)
					nestedAction.IsCancelled = value;
			}
			get { return m_bCancelled; }
		}
		#endregion

		#region Virtual methods
		protected virtual void onActionStart()
		{
		}

		/// <summary>
		/// Unlocks the action and drops the parameters before ActionEnd is raised, so handlers may
		/// start the action again.
		/// </summary>
		protected virtual void onActionEnd()
		{
			clearParameters();
			m_bLocked = false;

			if (m_ActionEnd != null)
				m_ActionEnd(this);
		}

		protected virtual void onActionCancelled()
		{
			clearParameters();
			m_bLocked = false;

			if (m_ActionCancelled != null)
				m_ActionCancelled(this);
		}

		/// <summary>
		/// Unlike end and cancel, error also detaches the nested handlers and forgets started
		/// nested actions, so late callbacks from still-running nested actions no longer reach this
		/// action.
		/// </summary>
		protected virtual void onActionError()
		{
			m_bLocked = false;
			clearActionEventHandlers();
			m_startedNestedActions.Clear();
			clearParameters();
			
			if (m_ActionError != null)
				m_ActionError(this);
		}
		#endregion
		
		#region Protected methods
		protected virtual void dispose(bool disposing)
		{
			if (disposing)
			{
				clearParameters();
				clearActionEventHandlers();

				if (m_representators != null)
				{
					m_representators.Clear();
					m_representators = null;
				}

				if (m_images != null)
				{
					m_images.Clear();
					m_images = null;
				}
				
				if (m_nestedActions != null)
				{
					m_nestedActions.Clear();
					m_nestedActions = null;
				}
				
				if (m_startedNestedActions != null)
				{
					m_startedNestedActions.Clear();
					m_startedNestedActions = null;
				}
				
				m_toolTipManager = null;
				m_parentAction = null;

				m_onSequentNestedActionEnd = null;
				m_onSequentNestedActionError = null;
				m_onSequentNestedActionCancelled = null;

				m_onNestedActionEnd = null;
				m_onNestedActionError = null;
				m_onNestedActionCancelled = null;
			}
		}

		protected object[] ParamsList
		{
			get { return m_paramsList; }
		}

		protected void setCode(long code)
		{
			m_code = code;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Runs before any nested action starts. It locks the nested list, clears the error flag
		/// and the started list left from the previous run, then raises ActionStart before the
		/// overridable onActionStart.
		/// </summary>
		private void triggerActionStart()
		{
			m_bLocked = true;

			m_bErrorOccuredInNestedAction = false;
			m_startedNestedActions.Clear();

            if (m_ActionStart != null)
               m_ActionStart(this);

			onActionStart();
		}

		/// <summary>
		/// In parallel mode every nested action is subscribed and recorded before any is executed.
		/// A nested action that completes inside its own execute call therefore cannot empty the
		/// started list early and finish the parent too soon. An exception from any nested start is
		/// turned into this action's ActionError.
		/// </summary>
		private void executeNested()
		{
			if (NestedActions.Length == 0)
				return;

			try
			{
				if (SequentAsyncCalls)
				{
					foreach (IAction action in NestedActions)
						m_startedNestedActions.Add(action);

					startSequentCalls();
				}
				else
				{
					foreach (IAction action in NestedActions)
					{
						action.ActionEnd += m_onNestedActionEnd;
						action.ActionError += m_onNestedActionError;
						action.ActionCancelled += m_onNestedActionCancelled;

						m_startedNestedActions.Add(action);
					}

					foreach (IAction action in NestedActions)
						action.execute();
				}
			}
			catch (Exception)
			{
				onActionError();
			}
		}

		/// <summary>
		/// The started list works as a queue: only its head is subscribed and executed. Example:
		/// with A, B and C, A runs, and when A ends it is removed and B starts, then C, and after C
		/// the parent ends.
		/// </summary>
		private void startSequentCalls()
		{
			if (m_startedNestedActions.Count == 0)
				return;

			IAction action = (IAction)m_startedNestedActions[0];

			action.ActionEnd += m_onSequentNestedActionEnd;
			action.ActionError += m_onSequentNestedActionError;
			action.ActionCancelled += m_onSequentNestedActionCancelled;

			action.execute();
		}

		private void onNestedActionEnd(IAction sender)
		{
			if (m_startedNestedActions.Contains(sender))
				m_startedNestedActions.Remove(sender);

			sender.ActionEnd -= m_onNestedActionEnd;
			sender.ActionError -= m_onNestedActionError;
			sender.ActionCancelled -= m_onNestedActionCancelled;

			if (m_startedNestedActions.Count == 0)
			{
				if (!m_bErrorOccuredInNestedAction)
					onActionEnd();
				else
					onActionError();
			}			
		}
		private void onNestedActionCancelled(IAction sender)
		{
			if (m_startedNestedActions.Contains(sender))
				m_startedNestedActions.Remove(sender);

			sender.ActionEnd -= m_onNestedActionEnd;
			sender.ActionError -= m_onNestedActionError;
			sender.ActionCancelled -= m_onNestedActionCancelled;

			if (m_startedNestedActions.Count == 0)
			{
				if (!m_bErrorOccuredInNestedAction)
					onActionCancelled();
				else
					onActionError();
			}
		}
		/// <summary>
		/// An error does not finish the parent while siblings still run. Example: A errors while B
		/// runs, so the flag is set. When B later ends or cancels, the list is empty and the parent
		/// raises ActionError instead of ActionEnd.
		/// </summary>
		private void onNestedActionError(IAction sender)
		{			
			m_startedNestedActions.Remove(sender);
			
			sender.ActionEnd -= m_onNestedActionEnd;
			sender.ActionError -= m_onNestedActionError;
			sender.ActionCancelled -= m_onNestedActionCancelled;

			if (m_startedNestedActions.Count == 0)
				onActionError();
			else
				m_bErrorOccuredInNestedAction = true;
		}
		
		private void onSequentNestedActionEnd(IAction sender)
		{
			if (m_startedNestedActions.Contains(sender))
				m_startedNestedActions.Remove(sender);
			
			sender.ActionEnd -= m_onSequentNestedActionEnd;
			sender.ActionError -= m_onSequentNestedActionError;
			sender.ActionCancelled -= m_onSequentNestedActionCancelled;

			if (m_startedNestedActions.Count == 0)
				onActionEnd();
			else
				startSequentCalls();			
		}

		/// <summary>
		/// If the parent itself is cancelled, it reports cancellation after the current nested
		/// action, and the rest of the queue is not started. Otherwise a nested cancellation just
		/// moves on to the next queued action.
		/// </summary>
		private void onSequentNestedActionCancelled(IAction sender)
		{
			if (m_startedNestedActions.Contains(sender))
				m_startedNestedActions.Remove(sender);

			sender.ActionEnd -= m_onSequentNestedActionEnd;
			sender.ActionError -= m_onSequentNestedActionError;
			sender.ActionCancelled -= m_onSequentNestedActionCancelled;

			if ((m_startedNestedActions.Count == 0) || m_bCancelled)
				onActionCancelled();
			else
				startSequentCalls();
		}
		
		/// <summary>
		/// Ignores errors from actions not in the current queue. Otherwise a nested error ends the
		/// whole sequence at once with ActionError.
		/// </summary>
		private void onSequentNestedActionError(IAction sender)
		{
			if (!m_startedNestedActions.Contains(sender))
				return;
			
			onActionError();
		}

		private void clearActionEventHandlers()
		{
			if (SequentAsyncCalls)
			{
				foreach (IAction action in m_nestedActions)
				{
					action.ActionEnd -= m_onSequentNestedActionEnd;
					action.ActionError -= m_onSequentNestedActionError;
					action.ActionCancelled -= m_onSequentNestedActionCancelled;
				}
			}
			else
			{
				foreach (IAction action in m_nestedActions)
				{
					action.ActionEnd -= m_onNestedActionEnd;
					action.ActionError -= m_onNestedActionError;
					action.ActionCancelled -= m_onNestedActionCancelled;
				}
			}
		}

		/// <summary>
		/// Writes this action's Enabled value into each direct AbstractAction child's stored state.
		/// A later cancel on a child then restores the parent's value onto that child's
		/// representators.
		/// </summary>
		private void storeEnabledState()
		{
			m_bEnabledState = m_bEnabled;

			foreach (IAction nestedAction in NestedActions)
			{
				AbstractAction abstractAction = nestedAction as AbstractAction;
				if (abstractAction != null)
					abstractAction.m_bEnabledState = m_bEnabled;
			}
		}

		private void setParameters(object[] paramsList)
		{
			clearParameters();
			// Clone is a shallow copy, so the array is private but the objects in it are shared
			// with the caller.
			m_paramsList = (paramsList != null) ? (object[])paramsList.Clone() : null;
		}
		
		/// <summary>
		/// Entries are nulled as well as the reference dropped.
		/// </summary>
		private void clearParameters()
		{
			if (m_paramsList != null)
			{
				for (int i = 0; i < m_paramsList.Length; i++)
					m_paramsList[i] = null;

				m_paramsList = null;
			}
		}
		#endregion

		#region Private members
		/// <summary>
		/// Only one of the two handler sets is created, depending on the sequential flag.
		/// clearActionEventHandlers detaches the matching set.
		/// </summary>
		private ActionHandler m_onSequentNestedActionEnd, m_onSequentNestedActionCancelled, m_onSequentNestedActionError;
		private ActionHandler m_onNestedActionEnd, m_onNestedActionCancelled, m_onNestedActionError;

		private long m_code;

		private bool m_bCancelled;
		private bool m_bLocked;

		private bool m_bEnabled;
		private bool m_bAvailable;
		/// <summary>
		/// Enabled value captured when execution starts, and restored onto representators by
		/// cancel.
		/// </summary>
		private bool m_bEnabledState;
		private string m_actionName;		

		private string m_toolTipText;
		private ToolTip m_toolTipManager;
		
		private ArrayList m_representators;
		private Hashtable m_images;
		
		private ArrayList m_nestedActions;
		private bool m_sequentAsyncCalls;
		
		/// <summary>
		/// Nested actions of the current run that have not yet ended, cancelled or failed. In
		/// sequential mode its head is the one running.
		/// </summary>
		private ArrayList m_startedNestedActions;
		/// <summary>
		/// Set when a parallel nested action fails while others are still running. It turns the
		/// final end or cancel into an error.
		/// </summary>
		private bool m_bErrorOccuredInNestedAction;

		private IAction m_parentAction;

        private bool m_bState;

		private object[] m_paramsList;
		#endregion
	}
}
