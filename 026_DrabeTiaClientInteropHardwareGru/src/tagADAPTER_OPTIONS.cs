/*
 * Four option values run in order from ADAPTER_NO at 0 to ADAPTER_ALWAYS at 3.
 */
namespace DrabeTia.Client.Interop.Hardware.Grundig {

	public enum tagADAPTER_OPTIONS {

		ADAPTER_NO = 0,
		ADAPTER_YES = 1,
		ADAPTER_QUEST = 2,
		ADAPTER_ALWAYS = 3

	}

}
