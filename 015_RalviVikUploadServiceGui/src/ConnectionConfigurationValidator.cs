/*
 * Checks a connection configuration and returns localized messages, one for each problem found,
 * where an empty list means the configuration passed. Every check runs instead of stopping at the
 * first failure. For example, an empty host with port 0 gives two messages, in the order host,
 * organization, port, username, password.
 */
namespace RalviVik.UploadService.Gui
{
    using System.Collections.Generic;
    using Gui.Resources;
    using UploadService.Configuration;

    public class ConnectionConfigurationValidator
    {
        public static IEnumerable<string> Validate(Connection connectionConfiguration)
        {
            List<string> errorMessages = new List<string>();

            if (string.IsNullOrEmpty(connectionConfiguration.AuthenticationServer.Host))
            {
                errorMessages.Add(Strings.ConnectionConfigurationValidator_ErrorMessage_ASNameMissing);
            }
            if (string.IsNullOrEmpty(connectionConfiguration.AuthenticationServer.Organization))
            {
                errorMessages.Add(Strings.ConnectionConfigurationValidator_ErrorMessage_OrganizationMissing);
            }
            // Only zero and negative ports are rejected; no upper bound is checked here.
            if (connectionConfiguration.AuthenticationServer.Port <= 0)
            {
                errorMessages.Add(Strings.ConnectionConfigurationValidator_ErrorMessage_InvalidASPort);
            }

            // Username and password are only required for RalviVikLogin; other login types need no
            // credentials here.
            if (connectionConfiguration.Login is RalviVikLogin)
            {
                var login = ((RalviVikLogin)connectionConfiguration.Login);
                // IsNullOrEmpty accepts a whitespace-only username or password as present.
                if (string.IsNullOrEmpty(login.Username))
                {
                    errorMessages.Add(Strings.ConnectionConfigurationValidator_ErrorMessage_UsernameMissing);
                }
                if (string.IsNullOrEmpty(login.PasswordDecrypted))
                {
                    errorMessages.Add(Strings.ConnectionConfigurationValidator_ErrorMessage_PasswordMissing);
                }
            }

            // The result is never null, even when there are no errors.
            return errorMessages;
        }
    }
}
