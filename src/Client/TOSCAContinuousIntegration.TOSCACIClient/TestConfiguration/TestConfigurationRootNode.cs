using System.Collections.Generic;
using System.Xml.Serialization;

namespace TOSCAContinuousIntegration.TOSCACIClient.TestConfiguration
{
    [XmlRoot(ElementName = "testconfiguration")]
    [System.Serializable]
    public class TestConfigurationRootNode
    {
        [XmlArray(ElementName = "testevents")]
        [XmlArrayItem(ElementName = "testevent")]
        public List<TestEventNode> TestEvents { get; set; }
            = new List<TestEventNode>();
    }
}
