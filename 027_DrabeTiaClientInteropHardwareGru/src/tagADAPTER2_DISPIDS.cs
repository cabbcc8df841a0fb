/*
 * Assigns the numbers 50 through 54 to five more adapter members.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagADAPTER2_DISPIDS {
        
        ADAPTERID2_CONFIGURE = 50,
        
        ADAPTERID2_ISOPEN = 51,
        
        ADAPTERID2_REC_HARDWARE = 52,
        
        ADAPTERID2_BEGINRECORD_EX = 53,
        
        ADAPTERID2_ISCONNECTED = 54,
        
        /// <summary>
        /// MAX repeats the last value, 54, so it marks the top of the range rather than naming a
        /// separate member.
        /// </summary>
        ADAPTERID2_MAX = 54,
    }
}
