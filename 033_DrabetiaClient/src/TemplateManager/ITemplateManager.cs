using System.Collections.Generic;

namespace DrabeTia.Client.TemplateManager
{
    /// <summary>
    /// A template add-in: gives the template of a new document for the facility, author,
    /// department and job type, and lets the typist manage the templates.
    /// </summary>
    public interface ITemplateManager
    {
        string Name { get; }

        bool IsConfigured { get; }

        void ConfigureTemplatePath(string skinName);

        string GetTemplate(string facility, string author, string department, string jobType);

        void Manage(string facility, List<string> authors, List<string> departments, List<string> jobTypes, string skinName);
    }
}
