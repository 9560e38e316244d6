using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;

namespace TOSCAContinuousIntegration.TOSCACIClient.ManagerService
{
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "RegistrationResponse", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class RegistrationResponse
    {
        [DataMember]
        public bool AuthorizationSuccessful { get; set; }

        [DataMember]
        public string LogMessage { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "PollCiTestEventsResultsRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class PollCiTestEventsResultsRequest
    {
        [DataMember]
        public Guid CiClientId { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "PollCiTestEventsResultsResponse", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class PollCiTestEventsResultsResponse
    {
        [DataMember]
        public MonitorDistributionEvent[] DistributionEvents { get; set; }

        [DataMember]
        public bool ExecutionFinished { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "MonitorDistributionEvent", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Monitor")]
    public class MonitorDistributionEvent
    {
        [DataMember]
        public Guid EventId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public string FailInfo { get; set; }

        [DataMember]
        public MonitorDistributionItem[] MonitorDistributionItems { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "MonitorDistributionItem", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Monitor")]
    public class MonitorDistributionItem
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public MonitorDistributionList MonitorDistributionList { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "MonitorDistributionList", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Monitor")]
    public class MonitorDistributionList
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Surrogate { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public MonitorDistributionEntry[] MonitorDistributionEntries { get; set; }
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "MonitorDistributionEntry", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Monitor")]
    public class MonitorDistributionEntry
    {
        [DataMember]
        public string Surrogate { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public TestResult TestResult { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public DateTime EndTime { get; set; }

        [DataMember]
        public string Log { get; set; }
    }

    // The types below only appear in IManagerService's signatures: the client neither sets nor reads their members.

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnqueueCiEventResponseData", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class EnqueueCiEventResponseData
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnqueueEventRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class EnqueueEventRequest
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnqueueEventResponse", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class EnqueueEventResponse
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AgentInfo", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface")]
    public class AgentInfo
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GetAutomationObjectResultsRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class GetAutomationObjectResultsRequest
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GetAutomationObjectResultsResponse", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class GetAutomationObjectResultsResponse
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "TestConfigurationParameterCollection", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionBase")]
    public class TestConfigurationParameterCollection
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "GetEventItemsWithAutomationObjectResultsResponse", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class GetEventItemsWithAutomationObjectResultsResponse
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ReportAOServiceErrorRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class ReportAOServiceErrorRequest
    {
    }

    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ReportDistributionItemFailureRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class ReportDistributionItemFailureRequest
    {
    }
}
