/*
 * Input channel numbers. FIRST and LAST share values with SLIDER and STATUS, which bounds the
 * range at 0 to 2.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagIN_CHAN {
        
        IN_FIRST = 0,
        
        IN_SLIDER = 0,
        
        IN_BUTTON = 1,
        
        IN_STATUS = 2,
        
        IN_LAST = 2,
    }
}
