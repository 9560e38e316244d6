/*
 * XML-serializable form of a single testevent element, whose text is the event name and whose
 * resultfolder attribute is a string.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace TOSCAContinuousIntegration.TOSCACIClient.TestConfiguration
{
    [System.Serializable]
    public class TestEventNode
    {
        public TestEventNode()
        {
            // A testevent without a resultfolder attribute keeps this "True". With DefaultValue
            // set, XmlSerializer leaves out the attribute when writing that value.
            ResultFolder = "True";
        }

        [XmlText]
        public string Value { get; set; }

        [DefaultValue("True")]
        [XmlAttribute("resultfolder")]
        public string ResultFolder { get; set; }
    }
}
