/*
 * Describes the XML shape that identifies test events in a configuration file: a testconfiguration
 * root holding a testevents list of testevent elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TOSCAContinuousIntegration.TOSCACIExecution.TestConfiguration;

namespace TOSCAContinuousIntegration.TOSCACIClient.TestConfiguration
{
    [XmlRoot(ElementName = "testconfiguration")]
    [System.Serializable]
    public class TestConfigurationRootNode : AbstractCITestConfigurationRootNode
    {
        /// <summary>
        /// Starts as an empty list, so Count is 0 rather than failing when the testevents element
        /// is absent.
        /// </summary>
        [XmlArray(ElementName = "testevents")]
        [XmlArrayItem(ElementName = "testevent")]
        public List<TestEventNode> TestEvents { get; set; }
            = new List<TestEventNode>();
    }
}
