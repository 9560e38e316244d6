using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using TOSCAContinuousIntegration.TOSCACIClient.Dispatching;

namespace TOSCAContinuousIntegration.TOSCACIClient.ManagerService
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ManagerServiceClient : ClientBase<IManagerService>, IManagerServiceClient, IManagerService
    {

        public string GetCurrentLdapUser()
        {
            return Sellevia.Common.Ldap.LdapAuthorizationHelper.GetLdapProcessUser();
        }

        public ManagerServiceClient()
        {
        }

        public ManagerServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public ManagerServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ManagerServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public ManagerServiceClient(Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public void AddEventResources(AddEventResourcesRequest addEventResourcesRequest)
        {
            base.Channel.AddEventResources(addEventResourcesRequest);
        }

        public void CancelCiTestEvents(CancelCiTestEventsRequest cancelCiTestEventsRequest)
        {
            base.Channel.CancelCiTestEvents(cancelCiTestEventsRequest);
        }

        public void DeleteResult(DeleteResultRequest deleteResultRequest)
        {
            base.Channel.DeleteResult(deleteResultRequest);
        }

        public DistributeResponse Distribute(DistributeRequest distributeRequest)
        {
            return base.Channel.Distribute(distributeRequest);
        }

        public void DistributeCiTestEvents(DistributeCiTestEventsRequest distributeCiTestEventsRequest)
        {
            base.Channel.DistributeCiTestEvents(distributeCiTestEventsRequest);
        }

        public EnqueueCiEventResponse EnqueueCiEvent(EnqueueCiEventRequest enqueueCiEventRequest)
        {
            return base.Channel.EnqueueCiEvent(enqueueCiEventRequest);
        }

        public EnqueueEventResponse EnqueueEvent(EnqueueEventRequest enqueueEventRequest)
        {
            return base.Channel.EnqueueEvent(enqueueEventRequest);
        }

        public AgentInfo[] GetAgents()
        {
            return base.Channel.GetAgents();
        }

        public GetAutomationObjectResultsResponse GetAutomationObjectResults(GetAutomationObjectResultsRequest getAutomationObjectResultsRequest)
        {
            return base.Channel.GetAutomationObjectResults(getAutomationObjectResultsRequest);
        }

        public TestConfigurationParameterCollection GetConfigurationParameters()
        {
            return base.Channel.GetConfigurationParameters();
        }

        public bool GetEnableWorkspacelessExecutionSetting()
        {
            return base.Channel.GetEnableWorkspacelessExecutionSetting();
        }

        public GetEventItemsWithAutomationObjectResultsResponse GetEventItemsWithAutomationObjectResults()
        {
            return base.Channel.GetEventItemsWithAutomationObjectResults();
        }

        public PollCiTestEventsResultsResponse PollCiTestEventsResults(PollCiTestEventsResultsRequest pollCiTestEventsResultsRequest)
        {
            return base.Channel.PollCiTestEventsResults(pollCiTestEventsResultsRequest);
        }

        public RegistrationResponse Register(System.Guid ciClientId, string ldapString)
        {
            return base.Channel.Register(ciClientId, ldapString);
        }

        public void ReportAOServiceError(ReportAOServiceErrorRequest aoServiceError)
        {
            base.Channel.ReportAOServiceError(aoServiceError);
        }

        public void ReportDistributionItemFailure(ReportDistributionItemFailureRequest reportDistributionItemFailureRequest)
        {
            base.Channel.ReportDistributionItemFailure(reportDistributionItemFailureRequest);
        }
    }
}
