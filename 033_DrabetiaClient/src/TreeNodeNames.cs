/*
 * Groups string constants whose values each match their own constant names, so other code can
 * refer to these names without repeating the literals; a misspelled reference then fails to
 * compile rather than silently matching nothing.
 */
namespace DrabeTia.Client
{
    public class TreeNodeNames
    {
        public const string CompletedItemsManagedJobs = "CompletedItemsManagedJobs";
        public const string CompletedItemsMyJobs = "CompletedItemsMyJobs";
        public const string InboxManagedJobs = "InboxManagedJobs";
        public const string InboxMyJobs = "InboxMyJobs";
        public const string ManagedOverdueJobs = "ManagedOverdueJobs";
        public const string ManagedPriorityJobs = "ManagedPriorityJobs";
        public const string ManageWIP = "ManageWIP";
        public const string MyJobs = "MyJobs";
        public const string MyOverdueJobs = "MyOverdueJobs";
        public const string MyPriorityJobs = "MyPriorityJobs";
        public const string MyWIP = "MyWIP";
        public const string Outbox = "Outbox";
        public const string PersonalJobs = "PersonalJobs";
        public const string RootManagedJobs = "RootManagedJobs";
        public const string RootMyJobs = "RootMyJobs";
        public const string SearchFoldersManagedJobs = "SearchFoldersManagedJobs";
        public const string SearchFoldersMyJobs = "SearchFoldersMyJobs";
        public const string SharedJobsManagedJobs = "SharedJobsManagedJobs";
        /// <summary>
        /// Its value reads ShareJobs, not SharedJobs as in the managed counterpart, so any text
        /// matched against it needs this exact spelling.
        /// </summary>
        public const string ShareJobsMyJobs = "ShareJobsMyJobs";
        /// <summary>
        /// These two values start lowercase, unlike the rest, so an ordinary case-sensitive
        /// comparison must keep that case.
        /// </summary>
        public const string treeListColumnId = "treeListColumnId";
        public const string treeListColumnManagedId = "treeListColumnManagedId";
    }
}
