/*
 * Assigns the numbers 56 through 58 to three further adapter members.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagADAPTER3_DISPIDS {
        
        ADAPTERID3_LongClickSpan = 56,
        
        ADAPTERID3_DoubleClickSpan = 57,
        
        ADAPTERID3_ChangeRewindForwardForFootPedal = 58,
        
        /// <summary>
        /// MAX shares 58 with the last member and marks the upper bound.
        /// </summary>
        ADAPTERID3_MAX = 58,
    }
}
