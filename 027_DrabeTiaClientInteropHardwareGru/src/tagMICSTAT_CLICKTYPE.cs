/*
 * Click kinds. CLICK_LAST shares 2 with DBLCLICK, while BUT_DOWN and BUT_UP lie past it at 3 and
 * 4.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagMICSTAT_CLICKTYPE {
        
        MICSTAT_CLICK = 0,
        
        MICSTAT_LONGCLICK = 1,
        
        MICSTAT_DBLCLICK = 2,
        
        MICSTAT_CLICK_LAST = 2,
        
        MICSTAT_BUT_DOWN = 3,
        
        MICSTAT_BUT_UP = 4,
    }
}
