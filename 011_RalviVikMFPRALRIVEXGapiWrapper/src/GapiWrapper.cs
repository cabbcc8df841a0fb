/*
 * Wraps one GAPI client that is created with the wrapper, replaced on logout and released on
 * dispose. Callers log in with a RalviVik user, password and organisation or with a Windows
 * identity, and then query the user's file cabinets and their store dialogs. getStoreDialogs
 * builds a two-level tree of cabinets and store dialogs. getStoreDialog and getStoreDialogFields
 * find one dialog by a cabinet Guid and a dialog Guid, and return it or its editable fields mapped
 * to CastType values. When the client, the user or the login is missing, the query methods return
 * an empty list or null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Principal;

using RalviVik.Gapi;
using RalviVik.Gapi.Client;
using RalviVik.Gapi.Common;
using RalviVik.Gapi.User;
using RalviVik.Gapi.Document;
using RalviVik.Gapi.FileCabinet;
using RalviVik.Gapi.Dialog;



namespace RalviVik.MFP.RALRIVEX.GapiWrapper
{
  /// <summary>
  /// Owns the client in m_gapi, so callers should dispose the wrapper or call logOut rather than
  /// dispose the client themselves.
  /// </summary>
  public class GapiWrapper : IDisposable
  {
    /// <summary>
    /// The only client instance. logOut replaces it and dispose releases it, so members that
    /// delegate to it always act on whichever client is current.
    /// </summary>
    private IGapiClient m_gapi;

    /// <summary>
    /// Only loginRalviVikAuthentication sets these three fields. Windows login and logOut leave
    /// them as they are, so they keep the last RalviVik credentials.
    /// </summary>
    private string m_username;
    private string m_pass;
    private string m_organization;

    public GapiWrapper()
    {
      // Created here rather than at login, so the authentication-server getters can read options
      // before anyone has logged in.
      m_gapi = RalviVik.Gapi.Client.Gapi.newClient();
    }

    /// <summary>
    /// The finalizer passes false, and dispose only releases the client when disposing is true, so
    /// finalization releases nothing.
    /// </summary>
    ~GapiWrapper()
    {
     dispose(false);
    }

    //as connection 
    public string getAuthenticationServerAdress(){
        // Returns an empty string when there is no usable first connection setting. Only index 0
        // is read, even when several settings exist.
        if (!ASConnectionSettingsExist()){
            return string.Empty;
        }
        return this.m_gapi.Options.ASConnectionSettings[0].Server;
    }//getAuthenticationServerAdress

    public string getAuthenticationServerName()
    {
        if (!ASConnectionSettingsExist())
        {
            return string.Empty;
        }
        return this.m_gapi.Options.ASConnectionSettings[0].Name;
    }//getAuthenticationServerName()

    public int getAuthenticationServerPort()
    {
        if (!ASConnectionSettingsExist())
        {
            // 0 is what callers get when no first connection setting exists.
            return 0;
        }
        return this.m_gapi.Options.ASConnectionSettings[0].Port;
    }//getAuthenticationServerPort

    public string getAuthenticationServerOrganization()
    {
        if (!ASConnectionSettingsExist())
        {
            return string.Empty;
        }
        return this.m_gapi.Options.ASConnectionSettings[0].Organization;
    }//getAuthenticationServerOrganization()

    //login
    public void loginRalviVikAuthentication(string username, string password, string organisation)
    {
        // The client login runs first. If it throws, the assignments below are skipped and the
        // stored credentials keep their previous values.
        m_gapi.LoginRalviVikAuthentication(username, password, organisation);
        m_organization = organisation;
        m_pass = password;
        m_username = username;
    }//loginRalviVikAuthentication

    public void loginWindowsAuthentication(WindowsIdentity user)
    {
        // Stores no credentials, so after a Windows login the LoggedUser properties return
        // whatever an earlier RalviVik login left, or null.
        m_gapi.LoginWindowsAuthentication(user);
    }// loginWindowsAuthentication

    public void logOut()
    {
        // Logs out, releases the old client and creates a fresh one, so the wrapper stays usable
        // for a later login without being rebuilt.
        m_gapi.Logout();
        m_gapi.Dispose();
        m_gapi = RalviVik.Gapi.Client.Gapi.newClient();
    }// logOut

    public bool isOrganizationAdmin()
    {
        // Treats a missing client or user as not an admin instead of throwing.
        if (this.m_gapi == null || this.m_gapi.User==null)
        {
            return false;
        }
        return this.m_gapi.User.IsOrganizationAdmin;
    }//isOrganizationAdmin

    public bool hasValidLicense()
    {
        if (this.m_gapi == null)
        {
            return false;
        }
        // The license check is made for the C2SB product type only.
        return this.m_gapi.HasValidLicense(RalviVik.Gapi.Common.ProductTypes.C2SB);
    }//hasValidLicense

    public bool isLogged
    {
      get
      {
          // Only the Authenticated status counts as logged in. The query methods below reject only
          // NotAuthenticated, so a client in some other status passes their guards while isLogged
          // is false.
          return m_gapi.ClientStatus == GapiClientStatus.Authenticated;
      }//get
    }//isLogged

    public string LoggedUserName 
    {
      get 
      {
        return this.m_username;
      }
    }//LoggedUserName

    public string LoggedUserPass
    {
        get
        {
            return this.m_pass;
        }
    }//LoggedUserPass

    public string LoggedUserOrg
    {
        get
        {
            return this.m_organization;
        }
    }//LoggedUserOrg

    public List<CommonTreeNode> getStoreDialogs()
    {
        // Each top-level node is a file cabinet, and its children are that cabinet's store
        // dialogs. For example, two cabinets where the first has three store dialogs give a list
        // of two nodes, and the first node has three children.
        List<CommonTreeNode> dialogList = new List<CommonTreeNode>();
        //gapi & user is logged?
        if (this.m_gapi == null || this.m_gapi.User == null|| this.m_gapi.ClientStatus == GapiClientStatus.NotAuthenticated)
        {
            return dialogList;
        }

        IGapiList<IFileCabinet> iFileCabinetList = this.m_gapi.User.FileCabinets;
        if (iFileCabinetList == null)
        {
            return dialogList;
        }
   
        foreach (IFileCabinet iFileCabinet in iFileCabinetList)
        {
            if (iFileCabinet != null)
            {
                // The node is keyed by the cabinet Guid and shows its name. It is added even when
                // the cabinet has no store dialogs.
                CommonTreeNode fileCabinetNode = new CommonTreeNode(iFileCabinet.Guid);
                fileCabinetNode.Text = iFileCabinet.Name;
                dialogList.Add(fileCabinetNode);

                // Asks the user object for this cabinet's dialogs of type Store, once per cabinet.
                IGapiList<IDialogDefinition> storeDialogDefinitionList = this.m_gapi.User.GetFileCabinetDialogs(iFileCabinet, DialogType.Store);

                if (storeDialogDefinitionList != null)
                {
                    foreach (IDialogDefinition iDialogDefinition in storeDialogDefinitionList)
                    {
                        if (iDialogDefinition != null)
                        {
                            CommonTreeNode storeDialog = new CommonTreeNode(iDialogDefinition.Guid);
                            storeDialog.Text = iDialogDefinition.Name;
                            // Dialog nodes hang under their cabinet node and carry the dialog
                            // Guid, which getStoreDialog and getStoreDialogFields expect back.
                            fileCabinetNode.Nodes.Add(storeDialog);
                        }//if             
                    }//foreach    
                }//if storeDialogList                
            }//if
        }//foreach

        return dialogList;
    }//getStoreDialogs

    public IDialogDefinition getStoreDialog(Guid fileCabinetGuid, Guid storeDialogGuid)
    {
        // Both Guids are required. If either is Guid.Empty, the method returns null before any
        // calls are made to the client.
        if (storeDialogGuid == Guid.Empty || fileCabinetGuid == Guid.Empty)
        {
            return null;
        }

        if (this.m_gapi == null || this.m_gapi.User == null || this.m_gapi.ClientStatus == GapiClientStatus.NotAuthenticated)
        {
            return null;
        }

        IGapiList<IFileCabinet> iFileCabinetList = this.m_gapi.User.FileCabinets;
        if (iFileCabinetList == null || iFileCabinetList.Count < 1)
        {
            return null;
        }

        foreach (IFileCabinet iFileCabinet in iFileCabinetList)
        {
            if (iFileCabinet != null)
            {
                // Only the cabinet whose Guid matches is searched. If that cabinet has no store
                // dialogs, the method returns null at once.
                if (iFileCabinet.Guid == fileCabinetGuid)
                {
                    IGapiList<IDialogDefinition> storeDialogDefinitionList = this.m_gapi.User.GetFileCabinetDialogs(iFileCabinet, DialogType.Store);
                    if (storeDialogDefinitionList == null || storeDialogDefinitionList.Count < 1)
                    {
                        return null;
                    }

                    foreach (IDialogDefinition iDialogDefinition in storeDialogDefinitionList)
                    {
                        if (iDialogDefinition != null)
                        {
                            if (iDialogDefinition.Guid == storeDialogGuid)
                            {
                                return iDialogDefinition;
                            }
                        }   
                    }                 
                }//end if          
            }//if
        }//foreach

        // Reached when no cabinet matches, or when the matching cabinet has no dialog with the
        // requested Guid.
        return null;
    }


    public List<StoreDialogField> getStoreDialogFields(Guid fileCabinetGuid, Guid storeDialogGuid)
    {
        // Uses the same cabinet and dialog lookup as getStoreDialog, but returns the dialog's
        // editable fields instead of the dialog. Every failed lookup returns this empty list,
        // never null.
        List<StoreDialogField> storeDialogFields = new List<StoreDialogField>();

        if (storeDialogGuid == Guid.Empty || fileCabinetGuid == Guid.Empty)
        {
            return storeDialogFields;
        }

        if (this.m_gapi == null || this.m_gapi.User == null || this.m_gapi.ClientStatus == GapiClientStatus.NotAuthenticated)
        {
            return storeDialogFields;
        }

        IGapiList<IFileCabinet> iFileCabinetList = this.m_gapi.User.FileCabinets;
        if (iFileCabinetList == null || iFileCabinetList.Count < 1)
        {
            return storeDialogFields;
        }

        foreach (IFileCabinet iFileCabinet in iFileCabinetList)
        {
            if (iFileCabinet != null)
            {
                if (iFileCabinet.Guid == fileCabinetGuid)
                {
                    IGapiList<IDialogDefinition> storeDialogDefinitionList = this.m_gapi.User.GetFileCabinetDialogs(iFileCabinet, DialogType.Store);
                    if (storeDialogDefinitionList == null || storeDialogDefinitionList.Count < 1)
                    {
                        return storeDialogFields;
                    }

                    foreach (IDialogDefinition iDialogDefinition in storeDialogDefinitionList)
                    {
                        if (iDialogDefinition != null)
                        {
                            if (iDialogDefinition.Guid == storeDialogGuid)
                            {
                                if (iDialogDefinition.DialogFields == null || iDialogDefinition.DialogFields.Count < 1)
                                {
                                    return storeDialogFields;
                                }

                                foreach(IDialogField iDialogField in iDialogDefinition.DialogFields)
                                {
                                    // Hidden fields are left out.
                                    if (iDialogField != null && iDialogField.Visible)
                                    {
                                        //skip read-only store dialog fields
                                        IStoreDialogField storeDialogField = iDialogField as IStoreDialogField;
                                        // A field that is not an IStoreDialogField is kept. Only a
                                        // store field marked Readonly is dropped.
                                        if (storeDialogField == null || !storeDialogField.Readonly)
                                        {
                                            // The flags belong to the underlying file cabinet
                                            // field, not to the dialog field.
                                            IGapiList<FileCabinetFieldFlags> fileCabinetFieldsFlagList=iDialogField.FileCabinetField.GetFlags();
                                            if (fileCabinetFieldsFlagList != null && fileCabinetFieldsFlagList.Count>0)
                                            {
                                                //dont take into account fields with string lookup
                                                bool found = false;
                           
                                                // Setting found on any StringTableLookup flag makes
                                                // the continue below skip to the next dialog field,
                                                // so string-lookup fields never reach the result.
                                                foreach (FileCabinetFieldFlags flag in fileCabinetFieldsFlagList)
                                                {
                                                    if (flag == FileCabinetFieldFlags.StringTableLookup)
                                                    {
                                                        found = true;
                                                        break;
                                                    }
                                                }
                                                
                                                if (found)
                                                {
                                                    continue;                                                   
                                                }
                                            }
                                                                          
                                            // Stays NotDefined for any type the switch does not
                                            // map.
                                            CastType fieldCType = CastType.NotDefined;
                                     
                                            // Any RalviVik type not listed here keeps
                                            // CastType.NotDefined, just as Unknown and Unsupported
                                            // do.
                                            switch (iDialogField.FileCabinetField.RalviVikType)
                                            {
                                                case RalviVikType.Date:
                                                    fieldCType = CastType.Date;
                                                    break;
                                                case RalviVikType.Keywords:
                                                    fieldCType = CastType.Keyword;
                                                    break;
                                                case RalviVikType.LongText:
                                                    fieldCType = CastType.Memo;
                                                    break;
                                                case RalviVikType.Text:
                                                    fieldCType = CastType.Text;
                                                    break;
                                                case RalviVikType.Unknown:
                                                    fieldCType = CastType.NotDefined;
                                                    break;
                                                case RalviVikType.Unsupported:
                                                    fieldCType = CastType.NotDefined;
                                                    break;
                                                case RalviVikType.Number:
                                                    fieldCType = CastType.Numeric;
                                                    break;
                                             
                                            }

                                            // For example, a visible, writable Date field yields a
                                            // StoreDialogField with its label, 0, its internal
                                            // name and CastType.Date.
                                            StoreDialogField field = new StoreDialogField(iDialogField.Label,0, iDialogField.InternalName,fieldCType);

                                            // Fields are added in the order the dialog lists them.
                                            storeDialogFields.Add(field);                                        
                                        }           
                                    }//if                          
                                }//foreach

                               
                            }
                        }


                    }//foreach                  
                }//if               
            }//if
        }//foreach

        return storeDialogFields;
    }//getStoreDialogFields

    public IUnfiledDocument CreateDocument(string fileName)
    {
        // Delegates to the current client, which after logOut is the fresh one and is not logged
        // in.
        return m_gapi.CreateDocument(fileName);
    }

    public IUnfiledDocument CreateDocument(string[] fileNames)
    {
        return m_gapi.CreateDocument(fileNames);
    }

    //******Dispose interface implementation ********

    public void Dispose()
    {
      // Suppressing finalization after the client is released keeps the finalizer from running a
      // second dispose pass.
      dispose(true);
      GC.SuppressFinalize(this);
    }//Dispose

    /// <summary>
    /// m_gapi is not set to null after it is disposed, so a second Dispose call disposes the same
    /// client again.
    /// </summary>
    public virtual void dispose(bool disposing)
    {
      if(disposing)
      {
          if (m_gapi != null)
          {
              m_gapi.Dispose();
          }
      }
    }// dispose

    /// <summary>
    /// Shared guard for the four authentication-server getters. It is true only when a non-null
    /// first connection setting exists.
    /// </summary>
    private bool ASConnectionSettingsExist()
    {
        if (this.m_gapi==null)
        {
            return false;
        }
        if (this.m_gapi.Options == null)
        {
            return false;
        }

        // The checks short-circuit in this order, so index 0 is read only after the list is known
        // to be non-null and non-empty.
        if (this.m_gapi.Options.ASConnectionSettings == null || this.m_gapi.Options.ASConnectionSettings.Count <= 0 || this.m_gapi.Options.ASConnectionSettings[0] == null)
        {
            return false;
        }
        return true;
    }//ASConnectionSettingsExist
  }//class
}
