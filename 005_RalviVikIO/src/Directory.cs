using System.Security.AccessControl;
using System.Security.Principal;
using System.IO;

namespace RalviVik.IO
{
    /// <summary>
    /// Deny rules here always target the current Windows user's SID, never a group.
    /// </summary>
    public class Directory
    {
        /// <summary>
        /// adds a rule to a directory given by the path that denies access to the stated file with the stated right for the current user
        /// </summary>
        /// <param name="path">the path to the directory you want to deny access</param>
        /// <param name="right">the right you want to deny</param>
        public static void AddDenyRule(string path, FileSystemRights right)
        {
            DirectoryInfo dInfo = new DirectoryInfo(path);

            DirectorySecurity dSecur = dInfo.GetAccessControl();

            WindowsIdentity identity = WindowsIdentity.GetCurrent();

            // The rule is built without inheritance flags, so it covers this directory only, not
            // the files or subdirectories inside it.
            FileSystemAccessRule rule = new FileSystemAccessRule(identity.User, right, AccessControlType.Deny);

            // AddAccessRule may merge with an existing deny rule for the same user, so adding
            // twice leaves one combined entry.
            dSecur.AddAccessRule(rule);

            // Nothing on disk changes until SetAccessControl writes the modified security
            // descriptor back.
            dInfo.SetAccessControl(dSecur);
        }

        /// <summary>
        /// removes a rule to a directory given by the path that denies access to the stated file with the stated right for the current user
        /// </summary>
        /// <param name="path">the path to the directory you want to allow access</param>
        /// <param name="right">the right you want to allow</param>
        public static void RemoveDenyRule(string path, FileSystemRights right)
        {
            DirectoryInfo dInfo = new DirectoryInfo(path);

            DirectorySecurity dSecur = dInfo.GetAccessControl();

            WindowsIdentity identity = WindowsIdentity.GetCurrent();

            // Only a deny rule for the same user and matching rights is removed; allow rules and
            // other users' entries stay.
            FileSystemAccessRule rule = new FileSystemAccessRule(identity.User, right, AccessControlType.Deny);

            dSecur.RemoveAccessRule(rule);

            dInfo.SetAccessControl(dSecur);
        }
    }
}
