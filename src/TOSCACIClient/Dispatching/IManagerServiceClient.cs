  using System.ServiceModel;
using TOSCAContinuousIntegration.TOSCACIClient.ManagerService;

namespace TOSCAContinuousIntegration.TOSCACIClient.Dispatching
{
    /// <summary>
    /// Defines a contract for the manager service
    /// </summary>
    public interface IManagerServiceClient : IManagerService
    {
        /// <summary>
        /// Gets the current LDAP user (either retrieving it from the Windows identity from within the current OS or via.
        /// system.DirectoryServices.AccountManagement)
        /// </summary>
        /// <returns>The current LDAP user</returns>
        string GetCurrentLdapUser();
    }
}
