/*
 * Builds the three lists a recipient popup binds to. Users and roles come from the supplied
 * directories, and each is marked selected when an item with the same ID is already in the
 * selected list; the third list holds mail entries. Users and roles are wrapped in new ToEmailItem
 * objects, while Mails reuses the selected items whose Type is string. Null inputs give empty
 * collections rather than null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using RalviVik.BPW.Infrastructure;
using RalviVik.BPW.Infrastructure.DataContracts;

namespace RalviVik.BusinessProcessWorkflow.Designer
{
    public class PopupItemSource
    {
        /// <summary>
        /// Leaves Users, Roles and Mails null until they are assigned.
        /// </summary>
        public PopupItemSource()
        {
        }

        public PopupItemSource(ObservableCollection<ToEmailItem> selectedItems, IEnumerable<DWUser> RalvivikUsers, IEnumerable<DWRole> RalvivikRoles)
        {
            Users = new ObservableCollection<ToEmailItem>();
            if (RalvivikUsers != null)
            {
                foreach (var user in RalvivikUsers)
                {
                    var item = new ToEmailItem() { ID = user.ID, Name = user.Name, Type = typeof(DWUser), Email = user.EMail };
                    // Matching compares ID only, not item type; for example, a selected item with
                    // ID X marks the user with ID X as selected.
                    if (selectedItems != null && selectedItems.Any(x => x.ID == item.ID))
                    {
                        item.IsSelected = true;
                    }
                    Users.Add(item);
                }
            }
            Roles = new ObservableCollection<ToEmailItem>();
            if (RalvivikRoles != null)
            {
                foreach (var role in RalvivikRoles)
                {
                    var item = new ToEmailItem() { ID = role.ID, Name = role.Name, Type = typeof(DWRole) };
                    if (selectedItems != null && selectedItems.Any(x => x.ID == item.ID))
                    {
                        item.IsSelected = true;
                    }
                    Roles.Add(item);
                }
            }
            Mails = new ObservableCollection<ToEmailItem>();
            if (selectedItems != null)
            {
                foreach (var item in selectedItems)
                {
                    // Only entries whose Type is string go here; selected users and roles appear
                    // through the IsSelected flags set above.
                    if (item.Type == typeof(string))
                    {
                        Mails.Add(item);
                    }
                }
            }
        }

        public ObservableCollection<ToEmailItem> Users { get; set; }
        public ObservableCollection<ToEmailItem> Roles { get; set; }
        public ObservableCollection<ToEmailItem> Mails { get; set; }
    }
}
