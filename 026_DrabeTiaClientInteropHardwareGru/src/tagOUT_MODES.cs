/*
 * The output states off, on and blink run from 0 to 2, with OUTMODE_LAST equal to blink.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagOUT_MODES {

		OUTMODE_OFF = 0,
		OUTMODE_ON = 1,
		OUTMODE_BLINK = 2,
		OUTMODE_LAST = 2

	}

}
