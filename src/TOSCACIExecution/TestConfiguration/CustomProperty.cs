/*
 * The name attribute and the text of one customproperty element in a test configuration.
 */
using System.Xml.Serialization;

namespace TOSCAContinuousIntegration.TOSCACIExecution.TestConfiguration
{
    public class CustomProperty
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
