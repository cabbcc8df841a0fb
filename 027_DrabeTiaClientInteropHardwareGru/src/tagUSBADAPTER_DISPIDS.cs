/*
 * Numbers the USB adapter members from 60 to 66, plus two more at 113 and 115.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagUSBADAPTER_DISPIDS {
        
        USBADAPTERID_READ_VENDORID = 60,
        
        USBADAPTERID_READ_PRODUCTID = 61,
        
        USBADAPTERID_READ_VERSIONNUMBER = 62,
        
        USBADAPTERID_READ_MANUFACTURERSTRING = 63,
        
        USBADAPTERID_READ_PRODUCTSTRING = 64,
        
        USBADAPTERID_READ_SERIALNUMBERSTRING = 65,
        
        USBADAPTERID_READ_DEVICEPROPERTIES = 66,
        
        /// <summary>
        /// MAX is 66, yet GETISCANBARCODE at 113 and ENABLE_PLAYREPEAT at 115 lie above it. Any
        /// bound check against MAX therefore leaves out both of them.
        /// </summary>
        USBADAPTERID_MAX = 66,
        
        USBADAPTERID_GETISCANBARCODE = 113,
        
        USBADAPTERID_ENABLE_PLAYREPEAT = 115,
    }
}
