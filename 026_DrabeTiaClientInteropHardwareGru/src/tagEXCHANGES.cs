/*
 * Indices 0 to 4 lie between the FIRST and LAST aliases, with EXCHANGE_NONE at -1 below them.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagEXCHANGES {

		EXCHANGE_NONE = -1,
		EXCHANGE_FIRST = 0,
		EXCHANGE_MOUSE_L = 0,
		EXCHANGE_MOUSE_R = 1,
		EXCHANGE_F1 = 2,
		EXCHANGE_F2 = 3,
		EXCHANGE_F3 = 4,
		EXCHANGE_LAST = 4

	}

}
