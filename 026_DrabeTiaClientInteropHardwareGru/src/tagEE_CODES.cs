/*
 * Codes 0 to 8 cover the disabled value and the defaults, and the SPECIAL aliases mark off a
 * separate span from 240 to 255.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagEE_CODES {

		EE_CODE_DISABLED = 0,
		EE_CODE_REC_DEFAULT = 1,
		EE_CODE_INDEX_DEFAULT = 2,
		EE_CODE_INSERT_DEFAULT = 3,
		EE_CODE_F1_DEFAULT = 4,
		EE_CODE_F2_DEFAULT = 5,
		EE_CODE_F3_DEFAULT = 6,
		EE_CODE_V1_DEFAULT = 7,
		EE_CODE_V2_DEFAULT = 8,
		EE_CODE_SPECIAL_FIRST = 240,
		EE_CODE_SPECIAL_LAST = 255,
		/// <summary>
		/// EE_CODE_ML and EE_CODE_MR fall inside that special span, and ML has the same value as
		/// its last code.
		/// </summary>
		EE_CODE_ML = 255,
		EE_CODE_MR = 254

	}

}
