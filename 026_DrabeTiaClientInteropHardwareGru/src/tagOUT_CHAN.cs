/*
 * Output channels run from 0 to 4, and the LEDs form an inner range from 0 to 2.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagOUT_CHAN {

		OUT_FIRST = 0,
		OUT_LED_FIRST = 0,
		OUT_LED_RED = 0,
		OUT_LED_BLUE = 1,
		OUT_LED_ORANGE = 2,
		OUT_LED_LAST = 2,
		OUT_REC_ONOFF = 3,
		OUT_MUTE = 4,
		OUT_LAST = 4

	}

}
