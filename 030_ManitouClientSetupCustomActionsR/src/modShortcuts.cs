using System;
using System.Linq;
using DistClient_CustomActions.RenraFen.InstallHelpers;
using Microsoft.Win32;
using System.IO;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace ManitouClient_Setup_CustomActions.RenraFen.Shortcuts
{
    public static class modShortcuts
    {
        /// <summary>
        /// Delete the shortcuts recorded in the registry for the given target and remove its registry key
        /// </summary>
        /// <param name="sTargetDescr">it is also target name and last part of registry key under HKLM\SOFTWARE\...\Installations\Shortcuts\
        /// EG - for ...\Installations\Shortcuts\$Administrator this parameter should be $Administrator</param>
        public static void DeleteBoldShortcuts(string sTargetDescr)
        {
            RegistryKey regMicrotime;
            string k;
            string[] values;
            try
            {
                // The key path is built the same way as in CreateBoldShortcut, so the target
                // description must match the one used at creation, e.g. "$Administrator".
                regMicrotime = modInstallHelpers.GetHKLMRegistryKey(BuildPath(false, @"SOFTWARE\RenraFen\Installations\Shortcuts\", sTargetDescr));
                if ((regMicrotime != null))
                {
                    values = regMicrotime.GetValueNames();
                    foreach (var k2 in values)
                    {
                        k = k2;
                        // Each file is deleted in its own try, so one failing shortcut does not
                        // stop the others or the key removal that follows.
                        try
                        {
                            modInstallHelpers.DeleteFile(Conversions.ToString(regMicrotime.GetValue(k, "")), 200);
                        }
                        catch (Exception)
                        {
                        }

                    }
                    // The key is removed after the loop, even when some files could not be
                    // deleted, and their paths are then no longer recorded.
                    modInstallHelpers.RemoveHKLMRegistryKey(BuildPath(false, @"SOFTWARE\RenraFen\Installations\Shortcuts\", sTargetDescr), true);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Create shorcut to install dir and record it to registry under HKLM \Software\...\Installations\Shortcuts\SFTargetDescr
        /// </summary>
        /// <param name="sShortcutFolder">It is folder where shortcut will be created</param>
        /// <param name="sShortcutName">It is name of the shortcut which will be also recorded into registry</param>
        /// <param name="sTargetAppPath">It is exe path of the shorcut target</param>
        /// <param name="sTargetDescr">It is unique name of shortcut target - also it will be part of the registry key name</param>
        /// <param name="sIconPath">It is ICO file Path</param>
        /// <param name="sArguments">Arguments for point to the corect URL and the like</param>
        public static bool CreateBoldShortcut(string sShortcutFolder, string sShortcutName, string sTargetAppPath, string sTargetDescr, string sArguments, string sIconPath = "")
        {

           bool CreateBoldShortcutRet = default;
            try
            {
                CreateBoldShortcutRet = false;
                try
                {
                    // A failure here is ignored, so the error surfaces later at Save, inside the
                    // outer handler that shows the message box.
                    System.IO.Directory.CreateDirectory(sShortcutFolder);
                }
                catch (Exception)
                {
                }
                var bs = new IWshRuntimeLibrary.WshShellClass();

                var objShortcut = (IWshRuntimeLibrary.IWshShortcut)bs.CreateShortcut(BuildPath(false, sShortcutFolder, sShortcutName + ".lnk"));
                objShortcut.TargetPath = sTargetAppPath;
                objShortcut.WindowStyle = 1;
                objShortcut.Description = sTargetDescr;
                // The working folder is the target's folder, e.g. "C:\App\bin" for
                // "C:\App\bin\x.exe".
                objShortcut.WorkingDirectory = Path.GetDirectoryName(sTargetAppPath);
                // For an address containing "http:" no icon is taken from the target, because it
                // is not a file holding icons.
                if (sTargetAppPath.ToUpper().Contains("HTTP:"))
                {
                }
                else
                {
                    objShortcut.IconLocation = sTargetAppPath;
                }

                objShortcut.Arguments = sArguments;
                // A given icon file overrides the icon taken from the target exe, but only if it
                // exists now. A missing file silently keeps the earlier icon.
                if (!string.IsNullOrEmpty(sIconPath) && System.IO.File.Exists(sIconPath))
                {
                        objShortcut.IconLocation = sIconPath;
                }
                objShortcut.Save();
                objShortcut = null;
                // The value name and the value data are both the full .lnk path, so
                // DeleteBoldShortcuts can read each value back as a file to delete. Creating the
                // same shortcut twice overwrites one value instead of adding a second.
                modInstallHelpers.SetHKLMRegistryValue(BuildPath(false, @"SOFTWARE\RenraFen\Installations\Shortcuts\", sTargetDescr), BuildPath(false, sShortcutFolder, sShortcutName + ".lnk"), RegistryValueKind.String, BuildPath(false, sShortcutFolder, sShortcutName + ".lnk"));
                CreateBoldShortcutRet = true;
            }
            catch (Exception ex)
            {
                Interaction.MsgBox("Error: Failed to create an application shortcut for the " + sTargetDescr + ".  " + ex.Message, (Microsoft.VisualBasic.MsgBoxStyle)(MsgBoxStyle.Critical | MsgBoxStyle.Question | MsgBoxStyle.SystemModal), sTargetDescr + " - Error");
                CreateBoldShortcutRet = false;
            }

            return CreateBoldShortcutRet;
        }
        /// <summary>
        /// Delete shortcut
        /// </summary>
        /// <param name="sShortcutFolder">It is shorcut folder
        ///  Do not include trailing backslash</param>
        /// <param name="sShortcutName">Shortcut Name without extension</param>
        /// <param name="sTargetDescr">Target description</param>
        public static bool DeleteBoldShortcut(string sShortcutFolder, string sShortcutName, string sTargetDescr)
        {
            
            bool DeleteBoldShortcutRet = default;
            try
            {
                DeleteBoldShortcutRet = false;
                // ".lnk" is appended after BuildPath, so a name ending in a backslash still gives
                // "folder\name.lnk" with the slash trimmed.
                string fileName = BuildPath(false, sShortcutFolder, sShortcutName) + ".lnk";
                
                if ((Operators.CompareString(fileName, "", false) != 0))
                {
                    if (System.IO.File.Exists(fileName))
                    {
                        System.IO.File.Delete(fileName);
                        Thread.Sleep(500);
                    }
                }
                // Success is also reported when the file did not exist.
                DeleteBoldShortcutRet = true;
            }
            catch (Exception)
            {
                DeleteBoldShortcutRet = false;
            }
            return DeleteBoldShortcutRet;
        }

        /// <summary>
        /// Later components lose leading and trailing slashes before Path.Combine, so they never
        /// act as rooted paths that would discard the earlier parts. With no components the result
        /// is "".
        /// </summary>
        private static string BuildPath(bool bIncludeTrailingSlash, params string[] sPathComponents)
        {
            string returnPath = "";
            string sPath = "";
            if ((sPathComponents.Length > 0))
            {
                returnPath = sPathComponents[0].Replace("/", @"\");
                 // Remove forward slashes

                for (int i = 1, loopTo = sPathComponents.Length - 1; i <= loopTo; i++)
                {
                    sPath = sPathComponents[i].Replace("/", @"\");
                    // remove forward slashes
                    sPath = sPath.TrimStart(new[] { '\\' });
                    // remove any leading or trailing slashes
                    sPath = sPath.TrimEnd(new[] { '\\' });
                    returnPath = System.IO.Path.Combine(returnPath, sPath);
                }
            }

            // Collapsing doubled backslashes repeats until nothing changes, so a run of any length
            // ends as one, e.g. "a\\\\b" becomes "a\b". This also turns a leading UNC "\\server"
            // prefix into "\server".
            while ((Operators.CompareString(returnPath, returnPath.Replace(@"\\", @"\"), false) != 0))
            {
                returnPath = returnPath.Replace(@"\\", @"\");
            }

            if ((bIncludeTrailingSlash))
            {
                returnPath = returnPath.TrimEnd(new[] { '\\' }) + @"\";
            }
            else
            {
                returnPath = returnPath.TrimEnd(new[] { '\\' });
            }

            return returnPath;
        }
    }
}
