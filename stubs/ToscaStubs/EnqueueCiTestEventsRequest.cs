// Stand-in for ToscaAutomationObjectServiceDataContract, the data contract of the Automation Object Service (AOS):
// the request that enqueues a CI client's TestEvents, with the members its callers set and read.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ToscaAutomationObjectServiceDataContract
{
    [DataContract]
    public class EnqueueCiTestEventsRequest
    {
        public EnqueueCiTestEventsRequest(Guid ciClientId, int ciClientTimeout, List<string> surrogates, int pollingInterval,
            DateTime startTime, string workspaceRootName, List<KeyValuePair<string, string>> eventInfo)
        {
            CiClientId = ciClientId;
            CiClientTimeout = ciClientTimeout;
            Surrogates = surrogates;
            PollingInterval = pollingInterval;
            StartTime = startTime;
            WorkspaceRootName = workspaceRootName;
            EventInfo = eventInfo;
        }

        [DataMember]
        public Guid CiClientId { get; set; }

        [DataMember]
        public int CiClientTimeout { get; set; }

        [DataMember]
        public List<string> Surrogates { get; set; }

        [DataMember]
        public int PollingInterval { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public string WorkspaceRootName { get; set; }

        /// <summary>Each TestEvent's name with its result folder.</summary>
        [DataMember]
        public List<KeyValuePair<string, string>> EventInfo { get; set; }
    }
}
