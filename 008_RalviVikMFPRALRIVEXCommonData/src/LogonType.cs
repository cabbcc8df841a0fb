/*
 * Logon modes; NotDefined is 0, the default of an unset value.
 */
namespace RalviVik.MFP.RALRIVEX.Common.Data
{
    public enum LogonType
    {
        NotDefined = 0,
        WindowsAuthentication = 1,
        RalviVikAuthentication = 2
    };
}
