/*
 * Device property values. NONE is zero, so an unset value reads as NONE.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagDEVICEPROPERTIES {
        
        DEVICEPROPERTIES_NONE = 0,
        
        DEVICEPROPERTIES_US_SLIDE_SWITCH = 1,
    }
}
