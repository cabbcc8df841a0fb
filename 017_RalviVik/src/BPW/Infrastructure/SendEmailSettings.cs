/*
 * Builds the text of a workflow email from subject and body templates that contain bracketed
 * placeholders. The EmailBody(string) constructor parses a template, records each recognised token
 * as a PlaceHolder, and rewrites Text so that each token becomes an indexed slot "[{i}]". ToString
 * turns those slots back into the tokens as written. SendEmailSettings.UpdateFromContext resolves
 * one value per placeholder, in ListHolders order, from workflow variables, from document
 * properties fetched through IWorkflowServer, or from generated task and document URLs. It passes
 * that array to ReplaceValues and stores the result in each EmailBody.CalculatedBody,
 * HTML-encoding body values and turning body links into anchor tags, while subject values are
 * inserted as plain text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Activities;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;
using RalviVik.BPW.Infrastructure.DataContracts;
using RalviVik.Bpw.DataContracts.Enums;
using RalviVik.WAFServices.DataContracts;
using RalviVik.Bpw.DataContracts;

using RalviVik.BPW.Infrastructure.DW_entities.Enums;

namespace RalviVik.BPW.Infrastructure
{
    /// <summary>
    /// Email step settings: recipients, subject and body templates, and option flags. The filled-in
    /// subject and body are computed by UpdateFromContext.
    /// </summary>
    [Serializable]
    public class SendEmailSettings : ICloneable, IComparable<SendEmailSettings>
    {


        /// <summary>
        /// Works as an equality test rather than an ordering: it returns 0 when everything matches
        /// and -1 for any difference, never 1. So when two settings differ, a.CompareTo(b) and
        /// b.CompareTo(a) are both -1. A null other throws here. ForwardTask, SendToTaskOwner and
        /// InsertHyperlink are not compared.
        /// </summary>
        public int CompareTo(SendEmailSettings other)
        {
            if (this.AttachDocument != other.AttachDocument)
            {
                return -1;
            }

            // EmailBody.CompareTo compares rebuilt template text, so CalculatedBody values play no
            // part in this test.
            if ((Subject.CompareTo(other.Subject) != 0))
            {
                return -1;
            }

            if (Body.CompareTo(other.Body) != 0)
            {

                return -1;

            }
            // Recipients are matched by Name and Type only, in any order. With equal counts, each
            // of this list's entries must find some partner in the other list. For example, {A, A}
            // against {A, B} finds A twice and returns 0.
            if (this.Recipients.Count == other.Recipients.Count)
            {

                foreach (ToEmailItem u in this.Recipients)
                {

                    var item = other.Recipients.Where(u1 => u1.Name == u.Name && u1.Type == u.Type).FirstOrDefault();
                    if (item == null)
                    {
                        return -1;
                    }
                }                                
            }
            else
            {
                return -1;
            }


            return 0;

        }




        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// MemberwiseClone is a shallow copy: the clone shares the same Recipients collection and
        /// the same Subject and Body objects. Editing them through either copy is seen by both,
        /// while assigning a new object to a property affects only that copy.
        /// </summary>
        public SendEmailSettings Clone()
        {
            return (SendEmailSettings)this.MemberwiseClone();
        }

        #endregion
        /// <summary>
        /// Created on the first read of Recipients, so the getter never returns null, even after
        /// null is assigned.
        /// </summary>
        private ObservableCollection<ToEmailItem> recipients;



        public ObservableCollection<ToEmailItem> Recipients
        {
            get
            {
                if (recipients == null)
                {
                    recipients = new ObservableCollection<ToEmailItem>();
                }
                return recipients;
            }
            set

            {
                recipients = value;
            }
        }


        /// <summary>
        /// Template for the subject line; after UpdateFromContext, its CalculatedBody holds the
        /// filled-in subject.
        /// </summary>
        public  EmailBody Subject
        {
            get;
            set;
        }

        public  EmailBody Body
        {
            get;
            set;
        }

        public bool AttachDocument
        {
            get;
            set;
        }

        /// <summary>
        /// ForwardTask, SendToTaskOwner and InsertHyperlink are only stored by this class;
        /// CompareTo ignores them.
        /// </summary>
        public bool ForwardTask
        {
            get;
            set;
        }

        public bool SendToTaskOwner
        {
            get;
            set;
        }

        public bool InsertHyperlink
        {
            get;
            set;
        }

        /// <summary>
        /// Both templates start empty with no placeholders, so UpdateFromContext on a fresh
        /// instance sets both CalculatedBody values to empty text.
        /// </summary>
        public SendEmailSettings()
        {
            Body = new EmailBody();
            Subject = new EmailBody();
        }

        /// <summary>
        /// Fills Subject.CalculatedBody and Body.CalculatedBody from the running workflow. The
        /// context must expose a DW_DWWorkflowCoreData property. Any exception, including one from
        /// a missing property or a failing server call, is caught and ignored, and both
        /// CalculatedBody values keep their previous contents.
        /// </summary>
        public void UpdateFromContext(WorkflowDataContext context, IWorkflowServer server)
        {
            try
            {

                // propVal and body are reused across iterations: body first holds each link URL
                // and finally the filled body text.
                string propVal = "";
                String body =string.Empty, subject=string.Empty, finalSubject=string.Empty;
                PropertyDescriptorCollection properties = context.GetProperties();
                PropertyDescriptor coreDataProp = properties.Find("DW_DWWorkflowCoreData", true);
                DWWorkflowCoreData coreData = coreDataProp.GetValue(context) as DWWorkflowCoreData;
                var allPlaceholders = Subject.ListHolders.Concat(Body.ListHolders);
                // A system token is needed only if some placeholder reads a document property,
                // either directly or as a link caption named "DW_...".
                bool needSystemToken =
                    allPlaceholders.FirstOrDefault(
                        h =>
                        h.Type == PlaceHolderTypeEnum.DocumentProperty ||
                        ((h.Type == PlaceHolderTypeEnum.DocumentLink || h.Type == PlaceHolderTypeEnum.TaskLink || h.Type == PlaceHolderTypeEnum.TaskListLink)
                            && h.Name.StartsWith("DW_"))) != null;
                Dictionary<string, object> documentProperties = new Dictionary<string, object>();
                // Document properties are fetched once here and shared by the subject and body
                // lookups. When no placeholder reads them, the dictionary stays empty and the
                // server is not called.
                if (needSystemToken)
                {
                    string systemToken = server.GetSystemActivityToken(coreData.WorkflowId);
                    documentProperties = server.ListDocumentProperties(coreData, systemToken, true);
                }


                #region Subject



                if (Subject != null && Subject.ListHolders.Count > 0)
                {

                    // Exactly one entry is added per holder, in ListHolders order, because
                    // ReplaceValues fills slot i with values[i]. Skipping an Add would shift every
                    // later value into the wrong slot.
                    List<string> formatParams = new List<string>();
                    foreach (PlaceHolder holder in Subject.ListHolders)
                    {
                        if(holder.Type == PlaceHolderTypeEnum.WorkflowGlobalVariable ||holder.Type==PlaceHolderTypeEnum.WorkflowSystemVariable)
                        {
                            propVal = GetPropertyValue(context, holder.Name, properties, coreData, server);
                            formatParams.Add(propVal);                            
                        }
                        else if(holder.Type==PlaceHolderTypeEnum.DocumentProperty)
                        {
                            // Drops the three-character "DW_" prefix: "DW_Invoice" is looked up as
                            // "Invoice".
                            string pureName = holder.Name.Substring(3);
                            if (documentProperties.ContainsKey(pureName))
                            {
                                var dateValue = documentProperties[pureName];
                                if (dateValue is DateTime)
                                {
                                    // DateTime.MinValue counts as unset and gives an empty string.
                                    // Other dates become short dates in the current culture, with
                                    // no time-zone shift, unlike GetPropertyValue.
                                    if ((DateTime) dateValue == DateTime.MinValue)
                                    {
                                        dateValue = string.Empty;
                                    }
                                    else
                                    {
                                        dateValue = ((DateTime) dateValue).ToShortDateString();
                                    }

                                }
                                formatParams.Add(dateValue.ToString());
                            }
                            else
                            {
                                formatParams.Add(String.Empty);
                            }
                        }
                        else
                        {
                            // Link placeholders get an empty value in the subject; links are
                            // rendered only in the body.
                            formatParams.Add(String.Empty);
                        }
                    }

                    // Subject values are inserted without HTML encoding, unlike body values.
                    subject = Subject.ReplaceValues(formatParams.ToArray());
                }
                else if (Subject != null)
                {
                    // A template without placeholders is used as written. ReplaceValues is not
                    // called, so its newlines are not turned into "<br>".
                    subject = Subject.Text;

                }
               

                #endregion

                #region Body

                // Same slot filling as the subject, but values are HTML-encoded and link
                // placeholders become anchor tags.
                if (Body != null && Body.ListHolders.Count > 0)
                {
                    List<string> formatParams = new List<string>();
                    foreach (PlaceHolder holder in Body.ListHolders)
                    {
                       
                        if (holder.Type == PlaceHolderTypeEnum.WorkflowGlobalVariable || holder.Type == PlaceHolderTypeEnum.WorkflowSystemVariable)
                        {
                            propVal = GetPropertyValue(context, holder.Name, properties, coreData, server);
                            // The body is HTML, so a value "a<b" is inserted as "a&lt;b".
                            formatParams.Add(WebUtility.HtmlEncode(propVal));
                        }
                        else if (holder.Type == PlaceHolderTypeEnum.DocumentProperty)
                        {
                            string pureName = holder.Name.Substring(3);
                            if (documentProperties.ContainsKey(pureName))
                            {
                                var dateValue = documentProperties[pureName];
                                if (dateValue is DateTime)
                                {
                                    if ((DateTime)dateValue == DateTime.MinValue)
                                    {
                                        dateValue = string.Empty;
                                    }
                                    else
                                    {
                                        dateValue = ((DateTime)dateValue).ToShortDateString();
                                    }
                                }
                                formatParams.Add(WebUtility.HtmlEncode(dateValue.ToString()));
                            }
                            else
                            {
                                formatParams.Add(String.Empty);
                            }
                        }
                        else
                            if (holder.Type == PlaceHolderTypeEnum.DocumentLink || holder.Type == PlaceHolderTypeEnum.TaskListLink || holder.Type == PlaceHolderTypeEnum.TaskLink)
                        {

                            try
                            {
                                // The instance id is parsed as a Guid only to check it. If it is
                                // missing or not a Guid, the exception skips this link and an empty
                                // entry is added for it.
                                PropertyDescriptor descriptor = properties.Find("WF_WORKFLOW_INSTANCE_ID", true);
                                new Guid(descriptor.GetValue(context).ToString());

                                // Each link type builds its URL differently; a failed task URL
                                // comes back as "".
                                switch (holder.Type)
                                {
                                    case PlaceHolderTypeEnum.TaskLink:
                                        body = CreateTaskIntegrationUrl(context, server,IntegrationTypeEnum.SingleTask);
                                        break;
                                    case PlaceHolderTypeEnum.DocumentLink:
                                        body = server.CreateViewerUrl(coreData.FileCabinetID, (int)coreData.DocumentId);
                                        break;

                                    case PlaceHolderTypeEnum.TaskListLink:
                                        body = CreateTaskIntegrationUrl(context, server,IntegrationTypeEnum.TaskList);
                                        break;
                                }
                                // An empty URL adds an empty entry for this link.
                                if (!String.IsNullOrEmpty(body))
                                {
                                    // A plain caption is shown as written; only captions naming a
                                    // variable or document property are looked up.
                                    string caption = holder.Name;
                                    // For link captions that name a variable, the shown caption
                                    // is replaced by the variable's value, unless that value
                                    // is empty.
                                    if (holder.Name.StartsWith("WF_")
                                        || holder.Name.StartsWith("GV_"))
                                    {
                                        propVal = GetPropertyValue(context, holder.Name, properties, coreData, server);
                                        caption = string.IsNullOrEmpty(propVal) ? holder.Name : propVal.ToString();
                                    }
                                    else if (holder.Name.StartsWith("DW_"))
                                    {
                                        //document property
                                        string pureName = holder.Name.Substring(3);
                                        // For a "DW_" caption, a missing property, an unset date
                                        // or an empty value keeps the name itself as the caption.
                                        if (documentProperties.ContainsKey(pureName))
                                        {
                                            var dateValue = documentProperties[pureName];
                                            if (dateValue is DateTime)
                                            {
                                                if ((DateTime)dateValue == DateTime.MinValue)
                                                {
                                                    caption = holder.Name;
                                                }
                                                else
                                                {
                                                    caption = ((DateTime)dateValue).ToShortDateString();
                                                }

                                            }
                                            else
                                                if (dateValue != null)
                                                {

                                                    caption = String.IsNullOrEmpty(dateValue.ToString()) ? holder.Name : dateValue.ToString();
                                                }

                                        }
                                    }
                                    // Both the URL and the caption are HTML-encoded. A link
                                    // written without a caption (Name "none") shows the URL as its
                                    // text. Example: caption "GV_Title" with value "Q3" gives <a
                                    // href="url">Q3</a>.
                                    formatParams.Add("<a href=\"" + WebUtility.HtmlEncode(body) + "\">" + WebUtility.HtmlEncode(holder.Name == "none" ? body : caption) + "</a>");
                                }
                                else
                                {
                                    formatParams.Add(String.Empty);
                                }
                            }
                            catch (System.Exception)
                            {
                                // Any failure still adds one entry, so the later slots stay
                                // aligned.
                                formatParams.Add(String.Empty);
                            }

                        }
                    }

                    body = Body.ReplaceValues(formatParams.ToArray());
                }
                else
                    if (Body != null)
                {
                    body = Body.Text;

                }

                // Both values are assigned only after both have been computed, so a failure
                // earlier leaves neither one changed.
                Body.CalculatedBody = body;
                Subject.CalculatedBody = subject;
                #endregion

            }
            catch (System.Exception)
            {
            }

        }


        /// <summary>
        /// Reads a workflow variable from the context as display text. A missing property returns
        /// the token as written, so "GV_Missing" gives "[GV_Missing]" and the email shows it
        /// unfilled. null gives "", DateTime.MinValue gives "", and other dates are shifted to the
        /// organisation's time zone.
        /// </summary>
        private string GetPropertyValue(WorkflowDataContext context, string propertyName, PropertyDescriptorCollection props, DWWorkflowCoreData coreData, IWorkflowServer server)
        {
            var prop = props.Find(propertyName, true);
            if (prop == null)
            {
                return "[" + propertyName + "]";
            }
            object val = prop.GetValue(context);
            var propVal = val != null ? val.ToString() : "";
            if (val is DateTime)
            {
                if ((DateTime) val == DateTime.MinValue)
                {
                    return string.Empty;
                }
                // The offset is added in hours before taking the date, so with offset 2 a value at
                // 23:00 shows the next day's date. If the calendar lookup fails, propVal keeps the
                // unshifted DateTime.ToString() output, which includes the time.
                int localTimeZone = 0;
                try
                {
                    OrganizationCalendar calendar = server.SettingsProxy.GetOrganizationCalendar(coreData.OrganizationID);
                    localTimeZone = calendar.TimeZoneOffset;
                    propVal = ((DateTime) val).AddHours(localTimeZone).ToShortDateString();
                }
                catch (System.Exception)
                {
                }
            }
            return propVal;

        }

        /// <summary>
        /// Reads the core data and instance id again from the context and asks the server for a
        /// task URL of the given type. Any failure, such as a missing property or an id that is not
        /// a Guid, returns "", which callers treat as "no link".
        /// </summary>
        private string CreateTaskIntegrationUrl(WorkflowDataContext context, IWorkflowServer server,IntegrationTypeEnum integrationType )
        {
            try
            {
                PropertyDescriptorCollection properties = context.GetProperties();
                PropertyDescriptor coreDataProp = properties.Find("DW_DWWorkflowCoreData", true);
                PropertyDescriptor instanceIdProp = properties.Find("WF_WORKFLOW_INSTANCE_ID", true);
                DWWorkflowCoreData coreData = coreDataProp.GetValue(context) as DWWorkflowCoreData;
                Guid instanceId = new Guid(instanceIdProp.GetValue(context).ToString());


                return server.CreateTaskUrl(coreData.WorkflowId, instanceId, coreData.OrganizationID, integrationType);

               
            }
            catch (System.Exception)
            {

                return "";
            }
        }

        public void UpdateBodyMessage(WorkflowDataContext context, IWorkflowServer server)
        {
            string str = string.Empty;
            String body = string.Empty;



            body = CreateTaskIntegrationUrl(context, server, IntegrationTypeEnum.SingleTask);

            if (!String.IsNullOrEmpty(body))
            {
                str += Environment.NewLine + Environment.NewLine + body;
            }

        }
    }

    /// <summary>
    /// Holds one template. After parsing, Text contains "[{i}]" slots, ListHolders[i] describes the
    /// token for slot i, and CalculatedBody holds the filled-in result.
    /// </summary>
    [Serializable]
    public class EmailBody : IComparable<EmailBody>
    {
        public String Text
        {
            get;
            set;
        }

        public System.Collections.Generic.List<PlaceHolder> ListHolders
        {
            get;
            set;
        }

        /// <summary>
        /// Hidden from designer serialization, so only Text and ListHolders are persisted that way;
        /// CalculatedBody is written by UpdateFromContext.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String CalculatedBody
        {
            get;
            set;
        }

        /// <summary>
        /// An empty template with no placeholders.
        /// </summary>
        public EmailBody()
        {
            Text = string.Empty;
            ListHolders = new System.Collections.Generic.List<PlaceHolder>();
            CalculatedBody = String.Empty;
        }

        /// <summary>
        /// Parses a written template. Each recognised token becomes a PlaceHolder, and its first
        /// occurrence in Text is replaced by the slot for its index.
        /// </summary>
        public EmailBody(String message)
        {
            // Matches "[NAME]" with NAME made only of letters, digits and underscores, or "[NAME
            // Linkname:caption]". The caption may end in one bracketed token, as in
            // "[WF_DOCUMENT_LINK Linkname:[DW_Invoice]]", and otherwise contains no brackets.
            string pattern = @"\[[A-Za-z_0-9]+( Linkname:([^\[\]]*){0,1}(\[[^\[\]]*\]){0,1}){0,1}\]";
            Regex rg = new Regex(pattern);
            ListHolders = new System.Collections.Generic.List<PlaceHolder>();
            foreach (Match match in rg.Matches(message))
            {

                if (match.Value.StartsWith("[WF_DOCUMENT_LINK") || match.Value.StartsWith("[WF_TASK_LINK")|| match.Value.StartsWith("[WF_TASKLIST_LINK"))
                {
                    int index = match.Value.IndexOf("Linkname:");
                    // "[WF_TASK_LINK Linkname:Open task]" leaves "Open task]", and Remove drops
                    // the final "]" to give "Open task". A bracketed variable caption "[GV_Title]"
                    // is then stripped to "GV_Title".
                    String linkName = match.Value.Substring(index + "Linkname:".Length);
                    linkName = linkName.Remove(linkName.Length - 1);
                    if (linkName.StartsWith("[WF_") || linkName.StartsWith("[GV_") || linkName.StartsWith("[DW_"))
                    {
                        if (linkName.EndsWith("]"))
                        {
                            linkName = linkName.Substring(1, linkName.Length - 2);
                        }
                    }
                    PlaceHolderTypeEnum type = PlaceHolderTypeEnum.DocumentLink;
                    if (match.Value.StartsWith("[WF_TASK_LINK"))
                    {
                        type = PlaceHolderTypeEnum.TaskLink;
                    }
                    else
                        if (match.Value.StartsWith("[WF_TASKLIST_LINK"))
                    {
                        type = PlaceHolderTypeEnum.TaskListLink;
                    }

                    // An empty caption is stored as "none", which marks a link written without a
                    // caption.
                    ListHolders.Add(new PlaceHolder() { Name = String.IsNullOrEmpty(linkName) ? "none" : linkName, Type = type });
                }
                else
                {
                    // Strips the outer brackets. A token without a WF_, DW_ or GV_ prefix gets no
                    // holder and stays in Text as literal text.
                    String matchValue = match.Value.Substring(1, match.Value.Length - 2);
                    if (matchValue.StartsWith("WF_"))
                    {
                        var type = PlaceHolderTypeEnum.WorkflowSystemVariable;
                        AddToListHolders(type, matchValue);
                    }
                    else if (matchValue.StartsWith("DW_"))
                    {
                        var type = PlaceHolderTypeEnum.DocumentProperty;
                        AddToListHolders(type, matchValue);
                    }
                    else
                    if (matchValue.StartsWith("GV_"))
                    {
                        var type = PlaceHolderTypeEnum.WorkflowGlobalVariable;
                        AddToListHolders(type, matchValue);
                    }
                }
            }

            this.Text = message;


            // Slots are assigned in match order, and each replacement rewrites only the first
            // remaining occurrence. So "[GV_A] and [GV_A]" yields two holders and becomes "[{0}]
            // and [{1}]".
            for (int i = 0; i < ListHolders.Count; i++)
            {
                switch (ListHolders[i].Type)
                {
                    case PlaceHolderTypeEnum.DocumentLink:
                    case PlaceHolderTypeEnum.TaskLink:
                    case PlaceHolderTypeEnum.TaskListLink:
                        // "none" stands for a link written without a caption, so the empty
                        // caption matches as well as a written "none".
                        string escapedName = ListHolders[i].Name == "none" ? "(none)?" : System.Text.RegularExpressions.Regex.Escape(ListHolders[i].Name);
                        if (escapedName.StartsWith("WF_")
                           || escapedName.StartsWith("GV_")
                           || escapedName.StartsWith("DW_"))
                        {
                            // A variable caption was written in brackets, so the pattern must
                            // match "[GV_Title]" including them.
                            escapedName = "\\[" + escapedName + "\\]";
                        }
                        System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(ConstantFromPlaceHolderType(ListHolders[i].Type) 
                            + " Linkname:" + escapedName);
                        // Only the inner text is replaced, so "Click [WF_TASK_LINK Linkname:Open]"
                        // becomes "Click [{0}]". The brackets kept around the slot are what
                        // ReplaceValues and ToString look for.
                        this.Text = reg.Replace(this.Text, "{" + i + "}", 1);
                        break;
                    default:
                        // The name is used as the pattern unescaped. Names the parser produces
                        // contain only word characters, so they match literally, as in
                        // "[GV_Title]" becoming "[{0}]".
                        System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(ListHolders[i].Name);
                        this.Text = reg1.Replace(this.Text, "{" + i + "}", 1);
                        break;
                }

            }
        }
        private void AddToListHolders(PlaceHolderTypeEnum type, String name)
        {
            ListHolders.Add(new PlaceHolder() { Name = name, Type = type });

        }

        /// <summary>
        /// Maps a link type back to its token name; other types give an empty string.
        /// </summary>
        private string ConstantFromPlaceHolderType(PlaceHolderTypeEnum type)
        {
            switch (type)
            {
                    case PlaceHolderTypeEnum.DocumentLink:
                    return "WF_DOCUMENT_LINK";
                    case PlaceHolderTypeEnum.TaskLink:
                    return "WF_TASK_LINK";
                    case PlaceHolderTypeEnum.TaskListLink:
                    return "WF_TASKLIST_LINK";
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Rebuilds the template as written by putting each holder's token text back into its slot.
        /// Round trip: "[{0}]" with holder GV_Title gives "[GV_Title]".
        /// </summary>
        public override String ToString()
        {
            List<String> toStringList = new List<string>();
            foreach (PlaceHolder ph in ListHolders)
            {
                switch (ph.Type)
                {
                    case PlaceHolderTypeEnum.DocumentLink:
                    case PlaceHolderTypeEnum.TaskLink:
                    case PlaceHolderTypeEnum.TaskListLink:
                        string replstr = ph.Name;
                        if (ph.Name.StartsWith("WF_")
                            || ph.Name.StartsWith("GV_")
                            || ph.Name.StartsWith("DW_"))
                        {
                            replstr = ConstantFromPlaceHolderType(ph.Type) + " Linkname:[" + ph.Name + "]";
                        }
                        else
                        {
                            replstr = ConstantFromPlaceHolderType(ph.Type) + " Linkname:" + ph.Name;
                        }
                        toStringList.Add(replstr);
                        break;
                    default:
                        {
                            // For names the parser produces, Regex.Escape leaves them unchanged.
                            toStringList.Add(System.Text.RegularExpressions.Regex.Escape(ph.Name));
                            break;
                        }
                }
            }
            // At most nine digits keeps int.Parse within the int range. A slot number with no
            // matching holder is left as written.
            return Regex.Replace(Text, @"\{(\d{1,9})\}", m =>
            {
                int idx = int.Parse(m.Groups[1].Value);
                return idx < toStringList.Count ? toStringList[idx] : m.Value;
            });
        }

        /// <summary>
        /// Fills each "[{i}]" slot, brackets included, with values[i]. values must hold at least
        /// ListHolders.Count entries, and extra entries are ignored. Example: Text "Hello [{0}]"
        /// with values ["Ann"] gives "Hello Ann".
        /// </summary>
        public String ReplaceValues(String[] values)
        {
            String newString = this.Text;
            for (int i = 0; i < ListHolders.Count; i++)
            {
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"\[\{" + i + @"\}\]");
                newString = reg.Replace(newString, values[i], 1);
            }

            // Each "\n" becomes "<br>" for HTML output, and any "\r" is left in place.
            System.Text.RegularExpressions.Regex newLine = new System.Text.RegularExpressions.Regex(@"\n");
            newString = newLine.Replace(newString, @"<br>");
            return newString;
        }

        /// <summary>
        /// Compares the rebuilt template texts in reverse order (other against this), so the sign
        /// is opposite to comparing this with other; 0 means both templates rebuild to the same
        /// text.
        /// </summary>
        public int CompareTo(EmailBody other)
        {
           return  other.ToString().CompareTo(this.ToString());
        }
    }

    /// <summary>
    /// One parsed token: its kind, and its name without brackets or, for links, the caption, the
    /// caption variable's name, or "none".
    /// </summary>
    [Serializable]
    public class PlaceHolder
    {

        public PlaceHolderTypeEnum Type
        { get; set; }



        public String Name
        {
            get;
            set;
        }

    }


}
