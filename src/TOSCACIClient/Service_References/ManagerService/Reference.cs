using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TOSCAContinuousIntegration.TOSCACIClient.ManagerService
{
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "AddEventResourcesRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class AddEventResourcesRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private byte[][] AutomationObjectsField;

        [OptionalField]
        private Guid EventIdField;

        [OptionalField]
        private Guid EventItemIdField;

        [OptionalField]
        private bool IsExecutionListSegmentableField;

        [OptionalField]
        private SettingsFile[] SettingsFilesField;

        [OptionalField]
        private Guid TestMandateEntryIdField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public byte[][] AutomationObjects
        {
            get { return AutomationObjectsField; }
            set
            {
                if (!ReferenceEquals(AutomationObjectsField, value))
                {
                    AutomationObjectsField = value;
                    RaisePropertyChanged("AutomationObjects");
                }
            }
        }

        [DataMember]
        public Guid EventId
        {
            get { return EventIdField; }
            set
            {
                if (!EventIdField.Equals(value))
                {
                    EventIdField = value;
                    RaisePropertyChanged("EventId");
                }
            }
        }

        [DataMember]
        public Guid EventItemId
        {
            get { return EventItemIdField; }
            set
            {
                if (!EventItemIdField.Equals(value))
                {
                    EventItemIdField = value;
                    RaisePropertyChanged("EventItemId");
                }
            }
        }

        [DataMember]
        public bool IsExecutionListSegmentable
        {
            get { return IsExecutionListSegmentableField; }
            set
            {
                if (!IsExecutionListSegmentableField.Equals(value))
                {
                    IsExecutionListSegmentableField = value;
                    RaisePropertyChanged("IsExecutionListSegmentable");
                }
            }
        }

        [DataMember]
        public SettingsFile[] SettingsFiles
        {
            get { return SettingsFilesField; }
            set
            {
                if (!ReferenceEquals(SettingsFilesField, value))
                {
                    SettingsFilesField = value;
                    RaisePropertyChanged("SettingsFiles");
                }
            }
        }

        [DataMember]
        public Guid TestMandateEntryId
        {
            get { return TestMandateEntryIdField; }
            set
            {
                if (!TestMandateEntryIdField.Equals(value))
                {
                    TestMandateEntryIdField = value;
                    RaisePropertyChanged("TestMandateEntryId");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SettingsFile", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionBase.DataObjects")]
    public class SettingsFile : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string ContentBase64Field;

        [OptionalField]
        private string FileNameField;

        [OptionalField]
        private string FilePathField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string ContentBase64
        {
            get { return ContentBase64Field; }
            set
            {
                if (!ReferenceEquals(ContentBase64Field, value))
                {
                    ContentBase64Field = value;
                    RaisePropertyChanged("ContentBase64");
                }
            }
        }

        [DataMember]
        public string FileName
        {
            get { return FileNameField; }
            set
            {
                if (!ReferenceEquals(FileNameField, value))
                {
                    FileNameField = value;
                    RaisePropertyChanged("FileName");
                }
            }
        }

        [DataMember]
        public string FilePath
        {
            get { return FilePathField; }
            set
            {
                if (!ReferenceEquals(FilePathField, value))
                {
                    FilePathField = value;
                    RaisePropertyChanged("FilePath");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CancelCiTestEventsRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class CancelCiTestEventsRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private Guid CiClientIdField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public Guid CiClientId
        {
            get { return CiClientIdField; }
            set
            {
                if (!CiClientIdField.Equals(value))
                {
                    CiClientIdField = value;
                    RaisePropertyChanged("CiClientId");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DeleteResultRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class DeleteResultRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string SaveFilePathField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string SaveFilePath
        {
            get { return SaveFilePathField; }
            set
            {
                if (!ReferenceEquals(SaveFilePathField, value))
                {
                    SaveFilePathField = value;
                    RaisePropertyChanged("SaveFilePath");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DistributeRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class DistributeRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string EventCreatorField;

        [OptionalField]
        private string EventNameField;

        [OptionalField]
        private DateTime EventStartTimeField;

        [OptionalField]
        private DistributeRequestDetails[] ExecutionListDetailsField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string EventCreator
        {
            get { return EventCreatorField; }
            set
            {
                if (!ReferenceEquals(EventCreatorField, value))
                {
                    EventCreatorField = value;
                    RaisePropertyChanged("EventCreator");
                }
            }
        }

        [DataMember]
        public string EventName
        {
            get { return EventNameField; }
            set
            {
                if (!ReferenceEquals(EventNameField, value))
                {
                    EventNameField = value;
                    RaisePropertyChanged("EventName");
                }
            }
        }

        [DataMember]
        public DateTime EventStartTime
        {
            get { return EventStartTimeField; }
            set
            {
                if (!EventStartTimeField.Equals(value))
                {
                    EventStartTimeField = value;
                    RaisePropertyChanged("EventStartTime");
                }
            }
        }

        [DataMember]
        public DistributeRequestDetails[] ExecutionListDetails
        {
            get { return ExecutionListDetailsField; }
            set
            {
                if (!ReferenceEquals(ExecutionListDetailsField, value))
                {
                    ExecutionListDetailsField = value;
                    RaisePropertyChanged("ExecutionListDetails");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DistributeRequestDetails", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class DistributeRequestDetails : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string ExecListNameField;

        [OptionalField]
        private string ExecListSurrugateField;

        [OptionalField]
        private TestConfigurationParameter[] TestConfigurationParameterField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string ExecListName
        {
            get { return ExecListNameField; }
            set
            {
                if (!ReferenceEquals(ExecListNameField, value))
                {
                    ExecListNameField = value;
                    RaisePropertyChanged("ExecListName");
                }
            }
        }

        [DataMember]
        public string ExecListSurrugate
        {
            get { return ExecListSurrugateField; }
            set
            {
                if (!ReferenceEquals(ExecListSurrugateField, value))
                {
                    ExecListSurrugateField = value;
                    RaisePropertyChanged("ExecListSurrugate");
                }
            }
        }

        [DataMember]
        public TestConfigurationParameter[] TestConfigurationParameter
        {
            get { return TestConfigurationParameterField; }
            set
            {
                if (!ReferenceEquals(TestConfigurationParameterField, value))
                {
                    TestConfigurationParameterField = value;
                    RaisePropertyChanged("TestConfigurationParameter");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "TestConfigurationParameter", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionBase")]
    public class TestConfigurationParameter : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string CommentField;

        [OptionalField]
        private string CurrentValueField;

        [OptionalField]
        private string NameField;

        [OptionalField]
        private TestConfigurationParameterValue[] TestConfigurationParameterValuesField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public string Comment
        {
            get { return CommentField; }
            set
            {
                if (!ReferenceEquals(CommentField, value))
                {
                    CommentField = value;
                    RaisePropertyChanged("Comment");
                }
            }
        }

        [DataMember]
        public string CurrentValue
        {
            get { return CurrentValueField; }
            set
            {
                if (!ReferenceEquals(CurrentValueField, value))
                {
                    CurrentValueField = value;
                    RaisePropertyChanged("CurrentValue");
                }
            }
        }

        [DataMember]
        public string Name
        {
            get { return NameField; }
            set
            {
                if (!ReferenceEquals(NameField, value))
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public TestConfigurationParameterValue[] TestConfigurationParameterValues
        {
            get { return TestConfigurationParameterValuesField; }
            set
            {
                if (!ReferenceEquals(TestConfigurationParameterValuesField, value))
                {
                    TestConfigurationParameterValuesField = value;
                    RaisePropertyChanged("TestConfigurationParameterValues");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "TestConfigurationParameterValue", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionBase")]
    public class TestConfigurationParameterValue : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private int KeyField;

        [OptionalField]
        private string ValueField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public int Key
        {
            get { return KeyField; }
            set
            {
                if (!KeyField.Equals(value))
                {
                    KeyField = value;
                    RaisePropertyChanged("Key");
                }
            }
        }

        [DataMember]
        public string Value
        {
            get { return ValueField; }
            set
            {
                if (!ReferenceEquals(ValueField, value))
                {
                    ValueField = value;
                    RaisePropertyChanged("Value");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DistributeResponse", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class DistributeResponse : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private Guid EventIdField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public Guid EventId
        {
            get { return EventIdField; }
            set
            {
                if (!EventIdField.Equals(value))
                {
                    EventIdField = value;
                    RaisePropertyChanged("EventId");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "DistributeCiTestEventsRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class DistributeCiTestEventsRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private Dictionary<string, string> AgentConfigurationField;

        [OptionalField]
        private Guid CiClientIdField;

        [OptionalField]
        private int CiClientTimeoutField;

        [OptionalField]
        private string[] EventNamesField;

        [OptionalField]
        private int PollingIntervalField;

        [OptionalField]
        private DateTime StartTimeField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public Dictionary<string, string> AgentConfiguration
        {
            get { return AgentConfigurationField; }
            set
            {
                if (!ReferenceEquals(AgentConfigurationField, value))
                {
                    AgentConfigurationField = value;
                    RaisePropertyChanged("AgentConfiguration");
                }
            }
        }

        [DataMember]
        public Guid CiClientId
        {
            get { return CiClientIdField; }
            set
            {
                if (!CiClientIdField.Equals(value))
                {
                    CiClientIdField = value;
                    RaisePropertyChanged("CiClientId");
                }
            }
        }

        [DataMember]
        public int CiClientTimeout
        {
            get { return CiClientTimeoutField; }
            set
            {
                if (!CiClientTimeoutField.Equals(value))
                {
                    CiClientTimeoutField = value;
                    RaisePropertyChanged("CiClientTimeout");
                }
            }
        }

        [DataMember]
        public string[] EventNames
        {
            get { return EventNamesField; }
            set
            {
                if (!ReferenceEquals(EventNamesField, value))
                {
                    EventNamesField = value;
                    RaisePropertyChanged("EventNames");
                }
            }
        }

        [DataMember]
        public int PollingInterval
        {
            get { return PollingIntervalField; }
            set
            {
                if (!PollingIntervalField.Equals(value))
                {
                    PollingIntervalField = value;
                    RaisePropertyChanged("PollingInterval");
                }
            }
        }

        [DataMember]
        public DateTime StartTime
        {
            get { return StartTimeField; }
            set
            {
                if (!StartTimeField.Equals(value))
                {
                    StartTimeField = value;
                    RaisePropertyChanged("StartTime");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnqueueCiEventRequest", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class EnqueueCiEventRequest : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private Guid CiClientIdField;

        [OptionalField]
        private int CiClientTimeoutField;

        [OptionalField]
        private Dictionary<string, DistributeRequestDetails[]> EventIdExecutionListDetailsField;

        [OptionalField]
        private Tuple<string, string[]>[] EventNamesSurrogatesField;

        [OptionalField]
        private int PollingIntervalField;

        [OptionalField]
        private string ProjectIdField;

        [OptionalField]
        private DateTime StartTimeField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public Guid CiClientId
        {
            get { return CiClientIdField; }
            set
            {
                if (!CiClientIdField.Equals(value))
                {
                    CiClientIdField = value;
                    RaisePropertyChanged("CiClientId");
                }
            }
        }

        [DataMember]
        public int CiClientTimeout
        {
            get { return CiClientTimeoutField; }
            set
            {
                if (!CiClientTimeoutField.Equals(value))
                {
                    CiClientTimeoutField = value;
                    RaisePropertyChanged("CiClientTimeout");
                }
            }
        }

        [DataMember]
        public Dictionary<string, DistributeRequestDetails[]> EventIdExecutionListDetails
        {
            get { return EventIdExecutionListDetailsField; }
            set
            {
                if (!ReferenceEquals(EventIdExecutionListDetailsField, value))
                {
                    EventIdExecutionListDetailsField = value;
                    RaisePropertyChanged("EventIdExecutionListDetails");
                }
            }
        }

        [DataMember]
        public Tuple<string, string[]>[] EventNamesSurrogates
        {
            get { return EventNamesSurrogatesField; }
            set
            {
                if (!ReferenceEquals(EventNamesSurrogatesField, value))
                {
                    EventNamesSurrogatesField = value;
                    RaisePropertyChanged("EventNamesSurrogates");
                }
            }
        }

        [DataMember]
        public int PollingInterval
        {
            get { return PollingIntervalField; }
            set
            {
                if (!PollingIntervalField.Equals(value))
                {
                    PollingIntervalField = value;
                    RaisePropertyChanged("PollingInterval");
                }
            }
        }

        [DataMember]
        public string ProjectId
        {
            get { return ProjectIdField; }
            set
            {
                if (!ReferenceEquals(ProjectIdField, value))
                {
                    ProjectIdField = value;
                    RaisePropertyChanged("ProjectId");
                }
            }
        }

        [DataMember]
        public DateTime StartTime
        {
            get { return StartTimeField; }
            set
            {
                if (!StartTimeField.Equals(value))
                {
                    StartTimeField = value;
                    RaisePropertyChanged("StartTime");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "EnqueueCiEventResponse", Namespace = "http://schemas.datacontract.org/2004/07/Sellevia.DistributionServer.ServiceInterface.Data.Manager")]
    public class EnqueueCiEventResponse : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private EnqueueCiEventResponseData[] EventIdsEventItemIdToSurrogateMappingField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public EnqueueCiEventResponseData[] EventIdsEventItemIdToSurrogateMapping
        {
            get { return EventIdsEventItemIdToSurrogateMappingField; }
            set
            {
                if (!ReferenceEquals(EventIdsEventItemIdToSurrogateMappingField, value))
                {
                    EventIdsEventItemIdToSurrogateMappingField = value;
                    RaisePropertyChanged("EventIdsEventItemIdToSurrogateMapping");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
