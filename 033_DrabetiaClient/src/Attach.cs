/*
 * Creates an attachments object at construction and forwards three calls to it by late binding.
 * The constructor first looks the type up by ProgID. If nothing is registered, or the runtime has
 * no COM support, it loads a DLL from the application base directory and takes a named type from
 * it. Each forwarding method calls InvokeMember on the stored type with the stored instance, so
 * nothing can be called unless the constructor succeeded. Results are logged and then cast:
 * strings with `as`, so a non-string result becomes null, and the boolean with a direct cast.
 */
using System;
using System.IO;
using System.Reflection;
using DrabeTia.Libraries.Diagnostics;

namespace DrabeTia.Client
{
    // Wrapper around the Attachments class: the instance is created dynamically
    // instead of statically referencing the assembly that holds it.
    public class Attach
    {
        /// <summary>
        /// Instance built by Activator in the constructor; it is the target of every InvokeMember
        /// call below.
        /// </summary>
        private object attach;
        /// <summary>
        /// Holds either the ProgID type or the type found in the fallback assembly; members are
        /// dispatched on it by name.
        /// </summary>
        private Type attachType;
        
        public Attach()
        {
            try
            {
                Logger.Debug("Getting the custom-registered type for wsiAttach.Attachments. A custom Attach assembly must be com-visible.");
                // Where there is no COM (Mono) this throws NotImplementedException instead of answering null: take the fallback below.
                try { this.attachType = Type.GetTypeFromProgID("wsiAttach.Attachments"); } catch (NotImplementedException) { }
                // Null here means no ProgID registration was found, or the lookup threw
                // NotImplementedException, so the local assembly is used.
                if (this.attachType == null)
                {
                    Logger.Debug("We could not find a registered com library with a progId wsiAttach.Attachments.");
                    Logger.Debug("Getting the default type for wsiAttach.Attachments");
                    // Built from the AppDomain base directory rather than the working directory,
                    // so the DLL is resolved next to the executable.
                    string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drabetia.Dictation.Client.Attach.dll");
                    Assembly attachmentAssembly = Assembly.LoadFrom(fileName);
                    // If the assembly has no such type, GetType returns null and
                    // Activator.CreateInstance then throws ArgumentNullException.
                    this.attachType = attachmentAssembly.GetType("Drabetia.Dictation.Client.Attach.Attachments");
                }
                Logger.Debug("Creating an instance of wsiAttach.Attachments");
                this.attach = Activator.CreateInstance(this.attachType);
            }
            catch (Exception)
            {
                // Rethrows unchanged, so any lookup, load or creation failure reaches the caller
                // of the constructor.
                throw;
            }
        }

        #region ATTACH INTERFACE IMPLEMENTATION

        public string OpenAttachment(string zipFilePath)
        {
            string returnValue = string.Empty;
            object[] invokeParameters = new object[] { zipFilePath };
            Logger.Debug("Calling the OpenAttachment function of wsiAttach.Attachments");
            returnValue = this.attachType.InvokeMember(
                "OpenAttachment", 
                BindingFlags.InvokeMethod, 
                null,
                this.attach, 
                invokeParameters) as string;
            Logger.Debug("Attachment opened, return value: {0}", returnValue);
            return returnValue;
        }

        public bool SupportsAttachments()
        {
            bool returnValue = false;
            object[] invokeParameters = new object[] { };
            Logger.Debug("Calling the SupportsAttachments function of wsiAttach.Attachments");
            // GetProperty reads SupportsAttachments as a property with no arguments; the unboxing
            // cast throws if the value is null or not a bool.
            returnValue = (bool)this.attachType.InvokeMember(
                "SupportsAttachments", 
                BindingFlags.GetProperty, 
                null,
                this.attach, 
                invokeParameters);
            Logger.Debug("Called SupportsAttachments, return value: {0}", returnValue);

            return returnValue;
        }

        public string SelectAttachment(object attachmentDetails)
        {
            string returnValue = string.Empty;
            object[] invokeParameters = new object[] { attachmentDetails };
            // Marks the single argument as by-reference for COM late binding, so the callee may
            // write back into invokeParameters[0]. That updated value is not read back here.
            ParameterModifier[] parameterModifiers = new ParameterModifier[] { new ParameterModifier(1) };
            parameterModifiers[0][0] = true;

            Logger.Debug("Calling the SelectAttachment function of wsiAttach.Attachments");
            returnValue = this.attachType.InvokeMember(
                "SelectAttachment", 
                BindingFlags.InvokeMethod, 
                null,
                this.attach, 
                invokeParameters, 
                parameterModifiers,
                null,
                null
            ) as string;
            Logger.Debug("Called SelectAttachment, return value: {0}", returnValue);
            return returnValue;
        }

        #endregion
    }
}
