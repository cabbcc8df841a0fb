/*
 * Output channel numbers run from 0 to 4. The LED range, 0 to 1, sits inside them and is marked by
 * LED_FIRST and LED_LAST.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagOUT_CHAN {
        
        OUT_FIRST = 0,
        
        OUT_LED_FIRST = 0,
        
        OUT_LED_RED = 0,
        
        OUT_LED_GREEN = 1,
        
        OUT_LED_LAST = 1,
        
        OUT_LED_ONOFF = 2,
        
        OUT_REC_ONOFF = 3,
        
        OUT_MUTE = 4,
        
        OUT_LAST = 4,
    }
}
