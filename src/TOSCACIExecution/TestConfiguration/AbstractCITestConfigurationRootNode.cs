using System.Collections.Generic;
using System.Xml.Serialization;

namespace TOSCAContinuousIntegration.TOSCACIExecution.TestConfiguration
{
    /// <summary>
    /// What every test configuration file holds; read from the case-normalized document.
    /// </summary>
    public abstract class AbstractCITestConfigurationRootNode
    {
        [XmlArray(ElementName = "customproperties")]
        [XmlArrayItem(ElementName = "customproperty")]
        public List<CustomProperty> CustomProperties { get; set; } = new List<CustomProperty>();

        [XmlElement(ElementName = "packagename")]
        public string PackageName { get; set; }
    }
}
