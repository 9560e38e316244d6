  namespace TOSCAContinuousIntegration.TOSCACIClient.ManagerService
{
    using System.Runtime.Serialization;

    /// <summary> State of a distribution event. </summary>
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DistributionEventState", Namespace = "http://schemas.datacontract.org/2004/07/Tricentis.DistributionServer.Server")]
    public enum DistributionEventState
    {
        [EnumMember]
        Queued,

        [EnumMember]
        Running,

        [EnumMember]
        Finished,

        [EnumMember]
        Canceling,

        [EnumMember]
        Canceled
    }
}
