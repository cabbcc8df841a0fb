using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    /// <summary>
    /// The values of the last sign-in (user, authentication, settings service, organizations),
    /// read from the designer's settings file and written back to it as XML.
    /// </summary>
    public class LoginInformtaion
    {
        public string UserName { get; set; }

        public bool IsDwAuthentication { get; set; }

        public string SettingsServiceURL { get; set; }

        public string Organization { get; set; }

        public List<string> OrganizationsList { get; set; }

        /// <summary>
        /// Reads the file when it exists; a missing file leaves empty values.
        /// </summary>
        public LoginInformtaion(string fileName)
        {
            this.OrganizationsList = new List<string>();
            if (!File.Exists(fileName))
            {
                return;
            }

            XElement root = XDocument.Load(fileName).Root;
            this.UserName = (string)root.Element("UserName");
            this.IsDwAuthentication = (bool?)root.Element("IsDwAuthentication") ?? false;
            this.SettingsServiceURL = (string)root.Element("SettingsServiceURL");
            this.Organization = (string)root.Element("Organization");
            XElement organizations = root.Element("Organizations");
            if (organizations != null)
            {
                this.OrganizationsList = organizations.Elements("Organization").Select(o => o.Value).ToList();
            }
        }

        public string ConvertToXML()
        {
            var root = new XElement("DesignerSettings",
                new XElement("UserName", this.UserName ?? string.Empty),
                new XElement("IsDwAuthentication", this.IsDwAuthentication),
                new XElement("SettingsServiceURL", this.SettingsServiceURL ?? string.Empty),
                new XElement("Organization", this.Organization ?? string.Empty),
                new XElement("Organizations", (this.OrganizationsList ?? new List<string>()).Select(o => new XElement("Organization", o))));
            return new XDocument(root).ToString();
        }

        public void SaveWorkflowFile(string xml, string fileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            File.WriteAllText(fileName, xml);
        }
    }

    /// <summary>
    /// An organization the user signed in to before (the sign-in view model's list of them).
    /// </summary>
    public class Organization
    {
        public string Name { get; set; }
    }
}
