/*
 * Numbers five barcode scanner members from 1 to 5.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {
    
    
    public enum tagSCANBARCODE_DISPIDS {
        
        SCANBARCODEID_SCANBARCODE = 1,
        
        SCANBARCODEID_SCANBARCODEEX = 2,
        
        SCANBARCODEID_BARCODECONNECTED = 3,
        
        SCANBARCODEID_BARCODESCANNERID = 4,
        
        SCANBARCODEID_BARCODESCANNERRESET = 5,
        
        /// <summary>
        /// MAX shares 5 with the RESET member and marks the top of the range.
        /// </summary>
        SCANBARCODEID_MAX = 5,
    }
}
