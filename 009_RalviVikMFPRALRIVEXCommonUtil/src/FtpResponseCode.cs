/*
 * Names numeric FTP reply codes as enum values whose numbers equal the three-digit codes servers
 * send, for example 220 for a server ready for a new user and 227 for entering passive mode.
 */
namespace RalviVik.MFP.RALRIVEX.Common.Util
{
	public enum FTPResponseCode
	{
		DataConnectionAlreadyOpen      = 125,
		FileStatusOK                   = 150,
		CommandOK                      = 200,
		CommandNotImplemented          = 202,
		FileStatus                     = 213,
		ReadyForNewUser                = 220,
		EnteringPassiveMode            = 227,
		UserLoggedIn                   = 230,
		RequestSuccessful              = 226,
		UserOKNeedPassword             = 331,
		FileActionCompleted            = 250,
		FileActionPended               = 350,
		PathCreated                    = 257
	}
}
