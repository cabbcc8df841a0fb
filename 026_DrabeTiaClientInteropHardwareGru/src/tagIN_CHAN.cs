/*
 * Three input channels are numbered 0 to 2, and IN_FIRST and IN_LAST alias the slider and the
 * status.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagIN_CHAN {

		IN_FIRST = 0,
		IN_SLIDER = 0,
		IN_BUTTON = 1,
		IN_STATUS = 2,
		IN_LAST = 2

	}

}
