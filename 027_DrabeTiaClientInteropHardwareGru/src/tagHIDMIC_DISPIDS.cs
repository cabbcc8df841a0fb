/*
 * Three numbers, 104, 112 and 8000, with gaps between them and no MAX bound.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagHIDMIC_DISPIDS {
        
        HIDMICID_OUT = 104,
        
        HIDMICID_IN = 112,
        
        HIDMICID_INSETSERIAL = 8000,
    }
}
