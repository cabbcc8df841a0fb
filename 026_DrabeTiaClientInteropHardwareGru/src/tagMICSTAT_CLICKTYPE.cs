/*
 * Click kinds 0 to 2 end at MICSTAT_CLICK_LAST, and button down and up, at 3 and 4, lie past that
 * bound.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagMICSTAT_CLICKTYPE {

		MICSTAT_CLICK = 0,
		MICSTAT_LONGCLICK = 1,
		MICSTAT_DBLCLICK = 2,
		MICSTAT_CLICK_LAST = 2,
		MICSTAT_BUT_DOWN = 3,
		MICSTAT_BUT_UP = 4

	}

}
