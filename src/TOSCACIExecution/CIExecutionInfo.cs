using System;
using System.Runtime.Serialization;

namespace TOSCAContinuousIntegration.TOSCACIExecution
{
    /// <summary>
    /// What the Remote Execution Service answers when asked for the state of its execution.
    /// </summary>
    [DataContract]
    [KnownType(typeof(CIExecutionResult))]
    [KnownType(typeof(ExecutionStarting))]
    [KnownType(typeof(NoExecutionRunning))]
    [KnownType(typeof(SameAsPreviousInfo))]
    public class CIExecutionInfo
    {
    }

    /// <summary>The execution's current entries and result.</summary>
    [DataContract]
    public class CIExecutionResult : CIExecutionInfo
    {
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Identifies this content: the same hash means nothing changed.</summary>
        [DataMember]
        public byte[] Hash { get; set; }

        [DataMember]
        public ExecutionEntryInfo[] ExecutionEntryInfos { get; set; }

        /// <summary>The junit result as far as the execution got.</summary>
        [DataMember]
        public string CurrentResult { get; set; }
    }

    [DataContract]
    public class ExecutionStarting : CIExecutionInfo
    {
        [DataMember]
        public Guid Id { get; set; }
    }

    [DataContract]
    public class NoExecutionRunning : CIExecutionInfo
    {
    }

    [DataContract]
    public class SameAsPreviousInfo : CIExecutionInfo
    {
    }

    [DataContract]
    public class ExecutionEntryInfo
    {
        [DataMember]
        public string UniqueId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Result { get; set; }

        [DataMember]
        public bool Finished { get; set; }
    }
}
