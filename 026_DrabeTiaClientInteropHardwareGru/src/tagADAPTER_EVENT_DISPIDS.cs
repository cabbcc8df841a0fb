/*
 * Names event ids 1 through 5, and ADAPTEREVENTID_MAX shares the value 5 with
 * ADAPTEREVENTID_MICSTAT_DEBUG, so the last id is inside that bound.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagADAPTER_EVENT_DISPIDS {

		ADAPTEREVENTID_MICSTAT = 1,
		ADAPTEREVENTID_MICSTAT_EX = 2,
		ADAPTEREVENTID_MICSTAT_STRING = 3,
		ADAPTEREVENTID_MICSTAT_HW = 4,
		ADAPTEREVENTID_MICSTAT_DEBUG = 5,
		ADAPTEREVENTID_MAX = 5

	}

}
