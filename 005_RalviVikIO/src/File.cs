using System.Security.AccessControl;
using System.Security.Principal;
using System.IO;
using System;
using System.Linq;
using op = System.IO;

namespace RalviVik.IO
{
    public class File
    {
        /// <summary>
        /// Fixed UnauthorizedAccessException. Source: https://bytes.com/topic/c-sharp/answers/540999-file-copy-access-denied-specified-path
        /// Copies an existing file to a new file, allowing the overwriting of an existing file.
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        public static void Copy(string sourceFileName, string destFileName, bool overwrite)
        {
            #region Byte-wise copy
            // The source is opened read-only, so a file with read permission alone can be copied;
            // without overwrite, CreateNew throws if the destination exists.
            using (op.FileStream fsSource = new op.FileStream(sourceFileName, op.FileMode.Open, op.FileAccess.Read))
            using (op.FileStream fsDest = new op.FileStream(destFileName, overwrite ? op.FileMode.Create : op.FileMode.CreateNew))
            {
                int b;
                do
                {
                    // Reading one byte at a time is slow on large files, but the buffered
                    // FileStream keeps it correct; ReadByte returns -1 only at end of file.
                    b = fsSource.ReadByte();
                    if (b != -1)
                        fsDest.WriteByte((byte)b);
                } while (b != -1);
            }// and both get closed automatically here
            #endregion
            {
                // The write time is set only after both streams are closed, since a later flush or
                // close would otherwise update it.
                DateTime writeTime = op.File.GetLastWriteTime(sourceFileName);
                op.File.SetLastWriteTime(destFileName, writeTime);
            }
        }

        public static void Touch(string filename)
        {
            if (op.File.Exists(filename))
            {
                // An existing file keeps its contents; only its last write time moves to now.
                op.File.SetLastWriteTime(filename, DateTime.Now);
            }
            else
            {
                // A missing file is created empty; a missing parent directory makes this throw.
                op.File.WriteAllText(filename, "");
            }
        }

        /// <summary>
        /// adds a rule to a file given by the path that denies access to the stated file with the stated right for the current user
        /// </summary>
        /// <param name="path">the path to the file you want to deny access</param>
        /// <param name="right">the right you want to deny</param>
        public static void AddDenyRule(string path, FileSystemRights right)
        {
            FileInfo fInfo = new FileInfo(path);

            FileSecurity fSecur = fInfo.GetAccessControl();

            WindowsIdentity identity = WindowsIdentity.GetCurrent();

            // The rule applies to the current user's SID, so group-based permissions are
            // untouched.
            FileSystemAccessRule rule = new FileSystemAccessRule(identity.User, right, AccessControlType.Deny);

            fSecur.AddAccessRule(rule);

            fInfo.SetAccessControl(fSecur);
        }

        /// <summary>
        /// removes a rule to a file given by the path that denies access to the stated file with the stated right for the current user
        /// </summary>
        /// <param name="path">the path to the file you want to allow access</param>
        /// <param name="right">the right you want to allow</param>
        public static void RemoveDenyRule(string path, FileSystemRights right)
        {
            FileInfo fInfo = new FileInfo(path);

            FileSecurity fSecur = fInfo.GetAccessControl();

            WindowsIdentity identity = WindowsIdentity.GetCurrent();

            FileSystemAccessRule rule = new FileSystemAccessRule(identity.User, right, AccessControlType.Deny);

            fSecur.RemoveAccessRule(rule);

            fInfo.SetAccessControl(fSecur);
        }

        public static bool HasAccessRights(string path, FileSystemRights expectedRights)
        {
            return HasAccessRights(path, WindowsIdentity.GetCurrent(), expectedRights);
        }

        public static bool HasAccessRights(string path, WindowsIdentity user, FileSystemRights expectedRights)
        {
            FileInfo info = new FileInfo(path);

            FileSystemSecurity infoAccess = info.GetAccessControl();

            // Inherited rules are included and identities come as SIDs so they compare directly
            // with the user and group SIDs.
            AuthorizationRuleCollection rules = infoAccess.GetAccessRules(true, true, typeof(SecurityIdentifier));

            // Rules for the user or any of the user's groups count, so a group deny also blocks
            // the user.
            var filteredRules = rules.Cast<FileSystemAccessRule>()
                    .Where((rule) => user.User.Equals(rule.IdentityReference) || user.Groups.Contains(rule.IdentityReference));

            FileSystemRights denyRights = 0;
            FileSystemRights allowRights = 0;

            foreach (var rule in filteredRules)
            {
                if (rule.AccessControlType.Equals(AccessControlType.Deny))
                {
                    denyRights |= rule.FileSystemRights;
                }
                else if (rule.AccessControlType.Equals(AccessControlType.Allow))
                {
                    allowRights |= rule.FileSystemRights;
                }
            }

            //remove denied rights from given rights
            allowRights &= ~denyRights;

            //if every expected right is in the given rights return true otherwise return false
            return (allowRights & expectedRights) == expectedRights;
        }
    }
}
