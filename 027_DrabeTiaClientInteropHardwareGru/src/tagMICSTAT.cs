/*
 * Groups the codes into ranges. Values of 128 and above name MICSTAT states, values 16 to 28 name
 * PCSTAT requests and the string markers, and zero is INVALID.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagMICSTAT {
        
        MICSTAT_STOP = 128,
        
        MICSTAT_REWIND = 129,
        
        MICSTAT_FORWARD = 130,
        
        MICSTAT_PLAY = 131,
        
        MICSTAT_REC = 134,
        
        MICSTAT_INDEX = 140,
        
        MICSTAT_REC_PLAY = 141,
        
        MICSTAT_REC_STOP = 142,
        
        MICSTAT_INSERT = 143,
        
        MICSTAT_F1 = 144,
        
        MICSTAT_F2 = 145,
        
        MICSTAT_F3 = 146,
        
        /// <summary>
        /// V1 is 148 and V2 is 147, so their numeric order is the reverse of their name order.
        /// </summary>
        MICSTAT_V1 = 148,
        
        MICSTAT_V2 = 147,
        
        MICSTAT_MUTE = 138,
        
        MICSTAT_UNMUTE = 139,
        
        PCSTAT_INIT = 16,
        
        PCSTAT_ASK_KENNUNG = 17,
        
        PCSTAT_ASK_VERSION = 18,
        
        PCSTAT_ASK_SERNO = 19,
        
        PCSTAT_ASK_MICSTAT = 22,
        
        PCSTAT_REC_BEGIN = 23,
        
        PCSTAT_REC_END = 24,
        
        PCSTAT_UNMUTE = 25,
        
        PCSTAT_MUTE = 26,
        
        PCSTAT_ASK_MUTE = 27,
        
        /// <summary>
        /// The string begin and end markers, 20 and 21, sit between the PCSTAT values 19 and 22.
        /// </summary>
        STAT_STRING_BEGIN = 20,
        
        STAT_STRING_END = 21,
        
        PCSTAT_ASK_DEV_NAME = 28,
        
        /// <summary>
        /// INVALID is zero, which is also the default value of an uninitialised tagMICSTAT.
        /// </summary>
        MICSTAT_INVALID = 0,
    }
}
