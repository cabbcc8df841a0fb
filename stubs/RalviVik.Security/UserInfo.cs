// Stand-in for RalviVik.Security.UserInfo, outside code that is not in the repository. The
// recognition client factory (023) receives one from RalviVik.Wcf.ClientFactory and discards it,
// so it carries no members.
namespace RalviVik.Security
{
	public class UserInfo { }
}
