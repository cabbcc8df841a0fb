namespace DrabeTia.Client.Modules.Logon.Controllers
{
    /// <summary>
    /// Runs the sign-in: shows the logon view until the user closes it.
    /// </summary>
    public interface ILogonController
    {
        void Run();
    }
}
