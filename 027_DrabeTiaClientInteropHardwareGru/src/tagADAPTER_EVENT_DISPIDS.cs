/*
 * Numbers the five adapter event kinds from 1 to 5, and MAX repeats the last of them.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagADAPTER_EVENT_DISPIDS {
        
        ADAPTEREVENTID_MICSTAT = 1,
        
        ADAPTEREVENTID_MICSTAT_EX = 2,
        
        /// <summary>
        /// By name, this value pairs with the two-string MicStatString handler delegate.
        /// </summary>
        ADAPTEREVENTID_MICSTAT_STRING = 3,
        
        ADAPTEREVENTID_MICSTAT_HW = 4,
        
        ADAPTEREVENTID_MICSTAT_DEBUG = 5,
        
        ADAPTEREVENTID_MAX = 5,
    }
}
