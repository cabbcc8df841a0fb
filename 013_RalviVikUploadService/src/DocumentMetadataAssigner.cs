/*
 * Copies document metadata onto an unfiled document in one of two ways. With a file cabinet, each
 * metadata key is matched to a cabinet field by database name or, failing that, by label, and the
 * document name goes to the cabinet field flagged as the document name field. Without one, each
 * key is written as a field name with a type taken from the value's runtime type, and the document
 * name goes to the web basket Subject field. Each field is written by its own modify-metadata
 * command that is executed at once, so fields already set stay set when a later one fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalviVik.Common.Logging;
using RalviVik.Gapi.Command.Document;
using RalviVik.Gapi.Common.Exceptions;
using RalviVik.Gapi.Document;
using RalviVik.Gapi.FileCabinet;
using RalviVik.Gapi.WebBasket;

namespace RalviVik.UploadService
{
    public class DocumentMetadataAssigner
    {
        static readonly InstanceLogger Log = new InstanceLogger("DocumentMetadataAssigner", true);

        /// <summary>
        /// A null metadata object does nothing. The fields are set before the name, so if the
        /// metadata also targets the document name field, the document name written afterwards is
        /// the value that remains.
        /// </summary>
        public static void Assign(DocumentMetadata documentMetadata,
                                  IUnfiledDocument unfiledDocument, 
                                  IFileCabinet fileCabinet)
        {
            if (documentMetadata != null)
            {
                SetDocumentFields(documentMetadata.Fields, unfiledDocument, fileCabinet);
                SetDocumentName(documentMetadata.DocumentName, unfiledDocument, fileCabinet);
            }
        }

        public static void Assign(DocumentMetadata documentMetadata, IUnfiledDocument unfiledDocument)
        {
            if (documentMetadata != null)
            {
                SetDocumentFields(documentMetadata.Fields, unfiledDocument);
                SetWebBasketDocumentName(documentMetadata.DocumentName, unfiledDocument);
            }
        }

        /// <summary>
        /// Returns true only when the name was written; null or empty names are skipped. When no
        /// cabinet field carries the document name flag, First throws InvalidOperationException,
        /// which is logged as an error and yields false instead of propagating. Errors from the
        /// command itself do propagate.
        /// </summary>
        private static bool SetDocumentName(string documentName, 
                                              IUnfiledDocument unfiledDocument,
                                              IFileCabinet fileCabinet)
        {
            bool success = false;

            if (!String.IsNullOrEmpty(documentName))
            {
                try
                {
                    IModifyMetaDataCommand modifyMetaDataCommand = unfiledDocument.Commands.newModifyMetaData();                    
                    // If several fields carry the flag, the first one in the cabinet's field order
                    // is used.
                    IFileCabinetField documentNameField =
                        fileCabinet.Fields.First(field => field.GetFlags().Contains(FileCabinetFieldFlags.IsDocumentNameField));

                    Log.Debug("Document Name field: {0}", documentNameField.Name);

                    modifyMetaDataCommand.SetFieldData(documentNameField, documentName);
                    modifyMetaDataCommand.Execute();
                    success = true;
                }
                catch (InvalidOperationException)
                {
                    Log.Error("Unable to set document name - no field marked as document name field!");
                }
            }

            return success;
        }

        /// <summary>
        /// No lookup is needed because the Subject field is fixed. A null or empty name leaves it
        /// untouched, and command errors propagate to the caller.
        /// </summary>
        private static void SetWebBasketDocumentName(string documentName, IUnfiledDocument unfiledDocument)
        {
            if (!String.IsNullOrEmpty(documentName))
            {
                IModifyMetaDataCommand modifyMetaDataCommand = unfiledDocument.Commands.newModifyMetaData();
                modifyMetaDataCommand.SetFieldData(WebBasketFields.Subject, documentName);
                modifyMetaDataCommand.Execute();
            }
        }

        /// <summary>
        /// The cabinet's fields are enumerated once into a list and reused for every metadata entry
        /// instead of being fetched per key.
        /// </summary>
        private static void SetDocumentFields(DocumentMetadata.FieldList metadataFields,
                                                IUnfiledDocument unfiledDocument,
                                                IFileCabinet fileCabinet)
        {
            //  kein Ransacking, wenn die Liste der Felder null ist
            if (metadataFields != null)
            {
                //  Art Cache für die FCFields
                List<IFileCabinetField> fileCabinetFields = fileCabinet.Fields.ToList();

                // zunaechst die DW-Metadata durchsuchen, ob es gewuenschte Felder gibt
                foreach (KeyValuePair<string, object> field in metadataFields)
                {
                    Log.Debug("Trying to assign metdata field '{0}' ('{1}')", field.Key, field.Value);

                    //  Wenn METADATA Feld und FC Feld nicht matchen, einfach mal gucken, ob es nicht ein Dupletten Label Feld gibt
                    if (!FindFieldAndAssign(unfiledDocument, field, fileCabinetFields))
                    {
                        // A false result covers no match, a label match on a non-text field and a
                        // swallowed error alike; each is only logged and the loop continues.
                        Log.Warning("No corresponding file cabinet field found for metadata field '{0}'.", field.Key);
                    }
                }
            }                        
        }

        /// <summary>
        /// Returns true only when a command was executed. A database-name match is accepted for any
        /// field type, but a label match only for Varchar fields. Example: a key equal to the label
        /// of a Date field returns false, while the same key equal to that field's database name
        /// would be written. GapiException is logged as a warning and InvalidOperationException is
        /// swallowed, both giving false.
        /// </summary>
        private static bool FindFieldAndAssign(IUnfiledDocument unfiledDocument, KeyValuePair<string, object> metaData, IEnumerable<IFileCabinetField> fileCabinetFields)
        {
            bool isAssigned = false;
            string metaDataKey = metaData.Key;
            object metaDataValue = metaData.Value;
            
            try
            {
                Log.Debug("Got {0} file cabinet fields.", fileCabinetFields.Count());

                //  Interessantes DB Feld aus der FC in den MetaDaten suchen
                IFileCabinetField fileCabinetField = FindFieldByDBName(fileCabinetFields, metaDataKey);

                if (fileCabinetField == null)
                {
                    fileCabinetField = FindFieldByLabel(fileCabinetFields, metaDataKey);
                    
                    //  DB Feld wurde nirgends gefunden
                    if (fileCabinetField == null)
                    {
                        Log.Debug("Could not find a field with the label '{0}'", metaDataKey);
                        return false;                    
                    }

                    //  Fehlerausgabe, wenn der Verschlagworter versucht mit einem Sonderfeld rumzufuhrwerken
                    else
                    {
                        // Date, Double and every other type, Memo included, lead to return false;
                        // only Varchar passes on to the assignment below.
                        switch (fileCabinetField.RalviVikType)
                        {
                            case RalviVikType.Varchar:
                                break;

                            case RalviVikType.Date:
                                Log.Debug("Field with name '{0}' and type '{1}' could not be set to value '{2}'",
                                    metaData.Key, fileCabinetField.RalviVikType.ToString(), metaData.Value);
                                return false;

                            case RalviVikType.Double:
                                Log.Debug("Field with name '{0}' and type '{1}' could not be set to value '{2}'",
                                    metaData.Key, fileCabinetField.RalviVikType.ToString(), metaData.Value);
                                return false;
                                        
                            default:
                                Log.Debug("Field with name '{0}' and type '{1}' could not be set to value '{2}'",
                                    metaData.Key, fileCabinetField.RalviVikType.ToString(), metaData.Value);
                                return false;
                        }                    
                    }                                        
                }

                // Only non-string values for text fields are converted: for example, an int 42
                // becomes "42". For other field types the value is passed as is, and null is
                // passed as null. Memo fields reach this point only through a database-name match.
                if (metaDataValue != null && metaDataValue.GetType() != typeof(String))
                {
                    if (fileCabinetField.RalviVikType == RalviVikType.Varchar || fileCabinetField.RalviVikType == RalviVikType.Memo)
                    {
                        //  FC ist String, Wert ist aber nicht wegen YAML parse
                        metaDataValue = metaDataValue.ToString();
                    }
                }

                //  Document service Wert für Feld(!) holen
                IModifyMetaDataCommand modifyMetaDataCommand = unfiledDocument.Commands.newModifyMetaData();

                Log.Debug("Setting field '{0}' (Label), {1} (DBName) => '{2}'", metaData.Key, fileCabinetField.DatabaseName, metaDataValue);
                                
                modifyMetaDataCommand.SetFieldData(fileCabinetField, metaDataValue);
                modifyMetaDataCommand.Execute();
                isAssigned = true;                
            }
            catch (GapiException ge)
            {
                Log.Debug(ge);
                Log.Warning(ge.ToString());
            }
            catch (InvalidOperationException)
            {
            }

            return isAssigned;
        }    

        /// <summary>
        /// Returns the first field whose database name equals the key exactly, with ordinal,
        /// case-sensitive comparison, or null when none does.
        /// </summary>
        private static IFileCabinetField FindFieldByDBName(IEnumerable<IFileCabinetField> fileCabinetFields, string metaDataKey)
        {
            //  Interessantes DB Feld aus der FC in den MetaDaten suchen
            foreach (IFileCabinetField fileCabinetField in fileCabinetFields)
            {
                if (fileCabinetField.DatabaseName == metaDataKey)
                {
                    return fileCabinetField;
                }
            }

            return null;
        }

        /// <summary>
        /// Same search on the field label (Name), used only as a fallback after the database-name
        /// search.
        /// </summary>
        private static IFileCabinetField FindFieldByLabel(IEnumerable<IFileCabinetField> fileCabinetFields, string metaDataKey)
        {
            //  Interessantes DB Feld aus der FC in den MetaDaten suchen
            foreach (IFileCabinetField fileCabinetField in fileCabinetFields)
            {
                if (fileCabinetField.Name == metaDataKey)
                {
                    return fileCabinetField;
                }
            }

            return null;
        }

        /// <summary>
        /// With no file cabinet to look up, each key is written directly as a field name, with the
        /// type picked from the value. For example, 3 (int) or 2.5 (double) becomes Double and a
        /// DateTime becomes Date, while a long 3 becomes the Varchar text "3". No exception is
        /// caught, so a failing command stops the remaining fields.
        /// </summary>
        private static void SetDocumentFields(DocumentMetadata.FieldList metadataFields, IUnfiledDocument unfiledDocument)
        {            
            if (metadataFields != null)
            {
                // zunaechst die DW-Metadata durchsuchen, ob es gewuenschte Felder gibt
                foreach (KeyValuePair<string, object> field in metadataFields)
                {
                    Log.Debug("Trying to set metadata field '{0}' ('{1}')", field.Key, field.Value);

                    // Applying "as double?" to a boxed int yields null, which is why ints need
                    // their own check before both are sent as Double.
                    double? internalDoubleCheck = field.Value as double?;                        
                    int? internalIntCheck = field.Value as int?;
                    var internalDateCheck = field.Value as DateTime?;
                    IModifyMetaDataCommand modifyMetaDataCommand = unfiledDocument.Commands.newModifyMetaData();                    

                    if (internalDoubleCheck != null || internalIntCheck != null)
                    {
                        modifyMetaDataCommand.SetFieldData(field.Key, RalviVikType.Double, field.Value);
                    }
                    else if(internalDateCheck != null)
                    {
                        modifyMetaDataCommand.SetFieldData(field.Key, RalviVikType.Date, field.Value);                        
                    }
                    else
                    {
                        // Anything else is stored as text; a null value as empty text.
                        modifyMetaDataCommand.SetFieldData(field.Key, RalviVikType.Varchar, Convert.ToString(field.Value));
                    }

                    modifyMetaDataCommand.Execute();
                }
            }
        }  
    }

    /// <summary>
    /// An exception type carrying only a message text.
    /// </summary>
    [System.Serializable]
    public class DocumentMetadataAssignerException : System.Exception
    {
        public DocumentMetadataAssignerException(string msg) : base(msg)
        {
            
        }
    }    
}
