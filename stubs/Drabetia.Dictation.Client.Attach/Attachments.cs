// Stand-in for Drabetia.Dictation.Client.Attach.Attachments (the default attachment plug-in of the typist client),
// written from the late-bound calls of 033's Attach.cs and their users in PropertiesView: whether attachments are
// supported, choosing files to attach, and opening an attached file.
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace Drabetia.Dictation.Client.Attach
{
    public class Attachments
    {
        // Read as a property by Attach.SupportsAttachments.
        public bool SupportsAttachments
        {
            get { return true; }
        }

        // The files to attach, as PropertiesView reads them: one full path, or the folder followed by the file
        // names, separated by '\0'; empty when the typist cancels. attachmentDetails is the job's clsAttachments.
        public string SelectAttachment(object attachmentDetails)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return string.Empty;
                }
                string[] files = dialog.FileNames;
                if (files.Length == 1)
                {
                    return files[0];
                }
                string[] parts = new string[files.Length + 1];
                parts[0] = Path.GetDirectoryName(files[0]);
                for (int i = 0; i < files.Length; i++)
                {
                    parts[i + 1] = Path.GetFileName(files[i]);
                }
                return string.Join("\0", parts);
            }
        }

        // Opens the attached file with the program the system associates with it.
        public string OpenAttachment(string zipFilePath)
        {
            Process.Start(new ProcessStartInfo(zipFilePath) { UseShellExecute = true });
            return zipFilePath;
        }
    }
}
