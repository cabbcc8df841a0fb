/*
 * Lists four option values, 0 through 3, with no shared values.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagADAPTER_OPTIONS {
        
        ADAPTER_NO = 0,
        
        ADAPTER_YES = 1,
        
        ADAPTER_QUEST = 2,
        
        ADAPTER_ALWAYS = 3,
    }
}
