/*
 * Output modes run from 0 to 2. FIRST shares its value with OFF and LAST with BLINK.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagOUT_MODES {
        
        OUTMODE_FIRST = 0,
        
        OUTMODE_OFF = 0,
        
        OUTMODE_ON = 1,
        
        OUTMODE_BLINK = 2,
        
        OUTMODE_LAST = 2,
    }
}
