using Microsoft.Practices.Prism.Events;

namespace DrabeTia.Client.Playbar.Properties
{

    /// <summary>
    /// Arguments for the Show properties event
    /// </summary>
    public class ShowPropertiesEventArgs
    {
        /// <summary>
        /// The job that the Playbar is currently associated with
        /// </summary>
        public TypistCurrentJob TypistCurrentJob { get; set; }

        /// <summary>
        /// The Playbar Job the current job is a copy of
        /// </summary>
        public PlaybarJob Playbar { get; set; }

        /// <summary>
        /// Constructor: accept the TypistCurrentJob and the PlaybarJob
        /// </summary>
        /// <param name="typistCurrentJob"></param>
        /// <param name="playbar"></param>
        public ShowPropertiesEventArgs(TypistCurrentJob typistCurrentJob, PlaybarJob playbar)
        {
            // The constructor only stores its values; either one may be null.
            TypistCurrentJob = typistCurrentJob;
            // Playbar holds the PlaybarJob that TypistCurrentJob was copied from, so the view gets
            // both the working copy and its source.
            Playbar = playbar;
        }//constructor
    }//class

    /// <summary>
    /// Arguments for the Initialize properties event
    /// </summary>
    public class InitializePropertiesEventArgs
    {
        //There is nothing for this event to pass, merely indicate that properties has been initialized
        /// <summary>
        /// Constructor
        /// </summary>
        public InitializePropertiesEventArgs()
        {

        }//constructor

    }//InitializePropertiesEventArgs

    /// <summary>
    /// Arguments for the Uninitialize properties event
    /// </summary>
    public class UninitializePropertiesEventArgs
    {
        //There is nothing for this event to pass, merely indicate that properties has been Uninitialized
        /// <summary>
        /// Constructor
        /// </summary>
        public UninitializePropertiesEventArgs()
        {

        }//constructor

    }//UninitializePropertiesEventArgs

    /// <summary>
    /// Arguments for the Hide properties event
    /// </summary>
    public class HidePropertiesEventArgs
    {
        //There is nothing for this event to pass, merely indicate that properties has been hidden
        /// <summary>
        /// Constructor
        /// </summary>
        public HidePropertiesEventArgs()
        {

        }//constructor

    }//HidePropertiesEventArgs

    /// <summary>
    /// Arguments for the Save Properties event
    /// </summary>
    public class SavePropertiesEventArgs
    {
        //There is nothing for this event to pass, merely indicate that properties should be saved
        /// <summary>
        /// Constructor
        /// </summary>
        public SavePropertiesEventArgs()
        {

        }//constructor

    }//SavePropertiesEventArgs

    /// <summary>
    /// Arguments for the Refresh properties bindings event
    /// </summary>
    public class RefreshPropertiesBindingsArgs
    {
        //There is nothing for this event to pass, merely instruct the view to refresh the bindings
        /// <summary>
        /// Constructor
        /// </summary>
        public RefreshPropertiesBindingsArgs()
        {

        }//constructor

    }//RefreshPropertiesBindingsArgs

    /// <summary>
    /// ShowPropertiesEvent
    /// </summary>
    public class ShowPropertiesEvent : CompositePresentationEvent<ShowPropertiesEventArgs>
    {
    }//ShowPropertiesEvent

    /// <summary>
    /// HidePropertiesEvent
    /// </summary>
    public class HidePropertiesEvent : CompositePresentationEvent<HidePropertiesEventArgs>
    {
    }//HidePropertiesEvent

    /// <summary>
    /// SavePropertiesEvent
    /// </summary>
    public class SavePropertiesEvent : CompositePresentationEvent<SavePropertiesEventArgs>
    {
    }//SavePropertiesEvent

    /// <summary>
    /// Initialize event for the Properties sidenav element
    /// </summary>
    public class InitializePropertiesEvent : CompositePresentationEvent<InitializePropertiesEventArgs>
    {
    }//InitializePropertiesEvent

    /// <summary>
    /// Uninitialize event for the Properties sidenav element
    /// </summary>
    public class UninitializePropertiesEvent : CompositePresentationEvent<UninitializePropertiesEventArgs>
    {
    }//UninitializePropertiesEvent


    /// <summary>
    /// Event to refresh all of the bindings between the user interface and their underlying objects
    /// </summary>
    public class RefreshPropertiesBindingsEvent : CompositePresentationEvent<RefreshPropertiesBindingsArgs>
    {
    }//RefreshPropertiesBindingsEvent

}//namespace
