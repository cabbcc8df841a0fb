/*
 * Values run from 0 to 3, and NONE is 0 here, unlike EXCHANGE_NONE at -1; LAST aliases F3F1.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagPREDEFINED_EXCHANGES {

		PREDEFINED_EXCHANGE_NONE = 0,
		PREDEFINED_EXCHANGE_RL = 1,
		PREDEFINED_EXCHANGE_F1F3 = 2,
		PREDEFINED_EXCHANGE_F3F1 = 3,
		PREDEFINED_EXCHANGE_LAST = 3

	}

}
