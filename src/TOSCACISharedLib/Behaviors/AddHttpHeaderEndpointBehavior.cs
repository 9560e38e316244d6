/*
 * ApplyClientBehavior registers this object as a message inspector on the client runtime, and
 * BeforeSendRequest then sets the header on each outgoing message. The other interface members are
 * empty because only the client's sending side needs them.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using TOSCAContinuousIntegration.TOSCACISharedLib.Utils;

namespace TOSCAContinuousIntegration.TOSCACISharedLib.Behaviors
{
    /// <summary>
    /// Adds an HTTP header naming the CI client and its version to every request of the endpoint.
    /// </summary>
    public class AddHttpHeaderEndpointBehavior : IEndpointBehavior, IClientMessageInspector
    {
        public const string HeaderName = "X-TOSCACIClient-Version";

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // Without this registration, BeforeSendRequest is never called.
            clientRuntime.MessageInspectors.Add(this);
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            // An existing HTTP property is reused so headers set elsewhere are kept; otherwise a
            // new one is added.
            if (!request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out var property))
            {
                property = new HttpRequestMessageProperty();
                request.Properties.Add(HttpRequestMessageProperty.Name, property);
            }

            ((HttpRequestMessageProperty)property).Headers[HeaderName] = AssemblyUtils.AssemblyVersion;
            // No correlation state is needed, since AfterReceiveReply does nothing.
            return null;
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }
    }
}
