/*
 * Backs a dialog for choosing mail recipients. It keeps the chosen Recipients and three pick
 * lists, built from the constructor's inputs: users, roles and string-valued variables. Setting
 * SelectedUser, SelectedRole or SelectedGlobalVariable moves an item from its pick list into
 * Recipients, and RemoveRecipientCommand moves it back, sorted by name. Typed addresses go through
 * CheckAndAddMailCommand after a pattern check. The constructor filters the pick lists so no entry
 * is both a recipient and pickable, and it turns a WF_ASSIGNED_TO variable recipient into the
 * SentToTaskOwner flag.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Data;
using System.Windows.Input;
using RalviVik.BPW.DesignerResources.Resources;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.Infrastructure.DataContracts;
using RalviVik.Presentation.Controls;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class MailRecipientsDialogVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Text typed by the user; it is cleared after a valid address is added.
        /// </summary>
        private string mailAddress;
        private ICommand checkAndAddMailCommand;
        private ICommand removeRecipientCommand;
        /// <summary>
        /// Created on first read by the Recipients getter if still null, so reads never return
        /// null.
        /// </summary>
        private ObservableCollection<ToEmailItem> recipients;
        private ObservableCollection<ToEmailItem> listUsers;
        private ObservableCollection<ToEmailItem> listRoles;
        private ObservableCollection<ToEmailItem> globalVariables;
        /// <summary>
        /// Starts at 0 in the constructor; this class only stores it and raises change
        /// notification.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Set by the constructor when the incoming recipients contain the WF_ASSIGNED_TO variable.
        /// </summary>
        private bool sentToTaskOwner;

        /// <summary>
        /// The recipients argument is copied into a new collection, so later adds and removes here
        /// do not change the caller's collection, although the item objects are shared.
        /// </summary>
        public MailRecipientsDialogVM(ObservableCollection<ToEmailItem> recipients, IEnumerable<DWRole> roles, IEnumerable<DWUser> users, CompositeCollection variables)
        {
            SelectedIndex = 0;
            // Variables are read only from the third entry of the composite collection, so with
            // fewer than three entries the variable pick list stays empty.
            if (variables.Count >= 3)
            {
                var varContainter = variables[2] as System.Windows.Data.CollectionContainer;
                var gvs = varContainter.Collection as IEnumerable<DWVariable>;
                // If that container's collection is not a sequence of DWVariable, the list is left
                // empty; otherwise only variables whose ValueType is string become pickable.
                if (gvs != null)
                    GlobalVariables =
                        new ObservableCollection<ToEmailItem>(
                            gvs.Where(x => x.ValueType == typeof(string))
                                .Select(
                                    v => new ToEmailItem {Name = v.Name, Type = typeof(DWVariable)})
                                .ToList());
                else
                    GlobalVariables = new ObservableCollection<ToEmailItem>();
            }
            else
                GlobalVariables = new ObservableCollection<ToEmailItem>();
            // Every user becomes a pickable item that carries its ID and address. Roles below
            // carry only ID and name.
            ListUsers = new ObservableCollection<ToEmailItem>(users.Select(u => new ToEmailItem {
                                                                                                     Type = typeof (DWUser),
                                                                                                     ID = u.ID,
                                                                                                     Name = u.Name,
                                                                                                     Email = u.EMail
                                                                                                 }).ToList());
            ListRoles = new ObservableCollection<ToEmailItem>(roles.Select(r => new ToEmailItem { ID = r.ID, Name = r.Name, Type = typeof(DWRole) }).ToList());
            Recipients = new ObservableCollection<ToEmailItem>(recipients.ToList());
            // Takes existing recipients out of the pick lists: users and roles are matched by ID,
            // variables by Name.
            foreach (ToEmailItem item in Recipients)
            {
                if (item.Type == typeof(DWUser))
                {
                    ToEmailItem userItem = ListUsers.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (userItem != null)
                        ListUsers.Remove(userItem);
                }
                else if (item.Type == typeof(DWRole))
                {
                    ToEmailItem roleItem = ListRoles.Where(x => x.ID == item.ID).FirstOrDefault();
                    if (roleItem != null)
                        ListRoles.Remove(roleItem);
                }
                else if (item.Type == typeof(DWVariable))
                {
                    ToEmailItem varItem = GlobalVariables.Where(x => x.Name == item.Name).FirstOrDefault();
                    if (varItem != null)
                        GlobalVariables.Remove(varItem);
                    // The variable match and removal run before this flag check, so WF_ASSIGNED_TO
                    // is also dropped from the variable pick list.
                    if (item.Name == "WF_ASSIGNED_TO")
                        SentToTaskOwner = true;
                }
            }
            // WF_ASSIGNED_TO is then taken out of Recipients, so the flag represents it instead of
            // a list entry.
            if (SentToTaskOwner)
            {
                ToEmailItem item = Recipients.Where(r=> r.Type == typeof(DWVariable) && r.Name == "WF_ASSIGNED_TO").FirstOrDefault();
                if (item!=null)
                    Recipients.Remove(item);
            }
            // Adds the typed address as a plain string-typed recipient whose Name and Email both
            // hold the address.
            checkAndAddMailCommand = new DelegateCommand(x => {
                                                                 try
                                                                 {
                                                                     // An empty string from the check means valid. Any
                                                                     // other value is a localized message, thrown and
                                                                     // then caught right away, so an invalid address
                                                                     // leaves MailAddress and Recipients as they were.
                                                                     string message = ChechIsValidMail();
                                                                     if (message == "")
                                                                     {
                                                                         Recipients.Add(new ToEmailItem()
                                                                                            {
                                                                                                Email = MailAddress,
                                                                                                Type = typeof(string),
                                                                                                Name = MailAddress
                                                                                            });
                                                                         MailAddress = string.Empty;
                                                                     }
                                                                     else
                                                                     {
                                                                         throw new System.Exception(message);
                                                                     }
                                                                 }
                                                                 catch
                                                                 {
                                                                 }
                                             });
            // Expects the command parameter to be a ToEmailItem taken from Recipients.
            removeRecipientCommand = new DelegateCommand(x =>
                                                              {
                                                                  var item = x as ToEmailItem;
                                                                  if (item.Type == typeof(DWUser))
                                                                  {
                                                                      ListUsers.Add(item);
                                                                      // Adding to the list and then replacing it with a
                                                                      // new collection sorted by Name raises ListUsers
                                                                      // change notification, so bound controls show the
                                                                      // returned user in order.
                                                                      ListUsers = new ObservableCollection<ToEmailItem>(ListUsers.OrderBy(u => u.Name));
                                                                  }
                                                                  else if (item.Type == typeof(DWRole))
                                                                  {
                                                                      ListRoles.Add(item);
                                                                      ListRoles = new ObservableCollection<ToEmailItem>(ListRoles.OrderBy(r => r.Name));
                                                                  }
                                                                  else if (item.Type == typeof(DWVariable) &&
                                                                           item.Name.StartsWith("GV_"))
                                                                  {
                                                                      GlobalVariables.Add(item);
                                                                      GlobalVariables =
                                                                          new ObservableCollection<ToEmailItem>(
                                                                              GlobalVariables.OrderBy(v => v.Name));
                                                                  }
                                                                  // Runs for every type, after the item has been
                                                                  // returned to its pick list where one applies.
                                                                  Recipients.Remove(item);
                                                              });
        }

        public ICommand CheckAndAddMailCommand
        {
            get { return checkAndAddMailCommand; }
        }

        public ICommand RemoveRecipientCommand
        {
            get { return removeRecipientCommand; }
        }

        public string MailAddress
        {
            get { return mailAddress; }
            set
            {
                mailAddress = value;
                OnPropertyChanged("MailAddress");
            }
        }

        /// <summary>
        /// The setter raises no notification. Code changes Recipients in place through Add and
        /// Remove instead.
        /// </summary>
        public ObservableCollection<ToEmailItem> Recipients
        {
            get
            {
                if (recipients == null)
                    recipients = new ObservableCollection<ToEmailItem>();
                return recipients;
            }
            set { recipients = value; }
        }

        /// <summary>
        /// The remove command replaces this collection, so bindings must follow the property rather
        /// than keep the old instance.
        /// </summary>
        public ObservableCollection<ToEmailItem> ListRoles
        {
            get { return listRoles; }
            set
            {
                listRoles = value;
                OnPropertyChanged("ListRoles");
            }
        }

        public ObservableCollection<ToEmailItem> ListUsers
        {
            get { return listUsers; }
            set
            {
                listUsers = value;
                OnPropertyChanged("ListUsers");
            }
        }

        public ObservableCollection<ToEmailItem> GlobalVariables
        {
            get { return globalVariables; }
            set
            {
                globalVariables = value;
                OnPropertyChanged("GlobalVariables");
            }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
            }
        }

        /// <summary>
        /// adding the selected variable, role or user to recipiants
        /// </summary>
        public ToEmailItem SelectedUser
        {
            // Always returns a new empty item. The value matters only as a pick event in the
            // setter.
            get { return new ToEmailItem(); }
            set
            {
                // The notification goes out before the move. A null value only raises it and
                // changes nothing.
                OnPropertyChanged("SelectedUser");
                if (value != null)
                {
                    Recipients.Add(value);
                    // Takes the picked item out of the user list so it cannot be picked again
                    // while it is a recipient.
                    ListUsers.Remove(value);
                }
            }
        }

        /// <summary>
        /// adding the selected variable, role or user to recipiants
        /// </summary>
        public ToEmailItem SelectedRole
        {
            get { return new ToEmailItem(); }
            set
            {
                OnPropertyChanged("SelectedRole");
                if (value != null)
                {
                    Recipients.Add(value);
                    // Same move as SelectedUser, from the role list into Recipients.
                    ListRoles.Remove(value);
                }
            }
        }

        /// <summary>
        /// adding the selected variable, role or user to recipiants
        /// </summary>
        public ToEmailItem SelectedGlobalVariable
        {
            get { return new ToEmailItem(); }
            set
            {
                OnPropertyChanged("SelectedGlobalVariable");
                if (value != null)
                {
                    Recipients.Add(value);
                    // Same move as SelectedUser, from the variable list into Recipients.
                    GlobalVariables.Remove(value);
                }
            }
        }

        public bool SentToTaskOwner
        {
            get { return sentToTaskOwner; }
            set
            {
                sentToTaskOwner = value;
                OnPropertyChanged("SentToTaskOwner");
            }
        }

        /// <summary>
        /// check the mail input
        /// </summary>
        private string ChechIsValidMail()
        {
            // A null or empty address returns the empty-address message before the pattern is
            // tried.
            if (string.IsNullOrEmpty(MailAddress))
            {
                return WfDesignerLanguages.DWBPW_MSG_EmailCannotBeEmpty;
            }
            string myPattern = @"^([0-9a-zA-Z]([-\.\w]*[0-9a-zA-Z])*@([0-9a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$";
            Regex regexMail = new Regex(myPattern);
            if (!regexMail.Match(MailAddress).Success)
            {
                return WfDesignerLanguages.DWBPW_MSG_WrongEmailFormat;
            }
            // The empty string is how the add command recognizes a valid address.
            return string.Empty;
        }


        #region INotifyPropertyChanged Members

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler first means a subscriber removed between the null check and the
            // call does not cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
