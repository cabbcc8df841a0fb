/*
 * Numbers the base adapter members from 1 to 19, skipping 3 and 4.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagADAPTER_DISPIDS {
        
        ADAPTERID_CLOSE = 1,
        
        ADAPTERID_OPEN = 2,
        
        ADAPTERID_SENDSTRING = 5,
        
        ADAPTERID_SENDCHAR = 6,
        
        ADAPTERID_RECEIVESTRING = 7,
        
        ADAPTERID_RECEIVECHAR = 8,
        
        ADAPTERID_MICSTATNAME = 9,
        
        ADAPTERID_LASTPLAYBUTTONMICSTAT = 10,
        
        ADAPTERID_LASTMICSTAT = 11,
        
        ADAPTERID_LASTSTRING = 12,
        
        ADAPTERID_ID = 13,
        
        ADAPTERID_BEGINRECORD = 14,
        
        ADAPTERID_ENDRECORD = 15,
        
        ADAPTERID_MUTE = 16,
        
        ADAPTERID_BEGINMUTE = 17,
        
        ADAPTERID_ENDMUTE = 18,
        
        ADAPTERID_RECORD = 19,
        
        /// <summary>
        /// MAX repeats RECORD's value, 19. Because C# allows two names for one enum value, turning
        /// 19 back into a name may give either of them.
        /// </summary>
        ADAPTERID_MAX = 19,
    }
}
