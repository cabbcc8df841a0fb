/*
 * Button ids run from 0 to 9 between the FIRST and LAST aliases, and EE_BUT_NONE at -1 lies
 * outside that range.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagEE_BUT {

		EE_BUT_NONE = -1,
		EE_BUT_FIRST = 0,
		EE_BUT_REC = 0,
		EE_BUT_INDEX = 1,
		EE_BUT_INSERT = 2,
		/// <summary>
		/// The numbers do not follow the names: F2 is 3 and F1 is 4, and MR, ML and V2 are 6, 8 and
		/// 9.
		/// </summary>
		EE_BUT_F1 = 4,
		EE_BUT_F2 = 3,
		EE_BUT_F3 = 5,
		EE_BUT_V1 = 7,
		EE_BUT_V2 = 9,
		EE_BUT_ML = 8,
		EE_BUT_MR = 6,
		EE_BUT_LAST = 9

	}

}
