/*
 * Names ids 50 through 54, and ADAPTERID2_MAX shares the value 54 with ADAPTERID2_ISCONNECTED, so
 * the last id is inside that bound.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagADAPTER2_DISPIDS {

		ADAPTERID2_CONFIGURE = 50,
		ADAPTERID2_ISOPEN = 51,
		ADAPTERID2_REC_HARDWARE = 52,
		ADAPTERID2_BEGINRECORD_EX = 53,
		ADAPTERID2_ISCONNECTED = 54,
		ADAPTERID2_MAX = 54

	}

}
