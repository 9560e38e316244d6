  using System.ServiceModel.Description;
using TOSCAContinuousIntegration.TOSCACIClient.ServiceReference1;

namespace TOSCAContinuousIntegration.TOSCACIClient.Dispatching
{
    /// <summary>
    /// Adds the ''Endpoint'' property to the remote execution service
    /// </summary>
    internal interface IRemoteExecutionServiceClient : IRemoteExecutionService
    {
        /// <summary>
        /// Type definition to differentiate between basich and tls, avoiding problems when using the wrong certificate.
        /// </summary>
        ServiceEndpoint Endpoint { get; }
    }
}
