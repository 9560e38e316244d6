/*
 * XmlSerializer mapping for the result document that CIExecutionManager.CreateResult fills and
 * Util.CreateXmlFromTypedTestResult writes. A testResult root holds executionState and testsuites,
 * with one testsuite element per ExecutionList and one testcase element per entry. Counts and
 * times are strings, so the builder decides how they are formatted.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TOSCAContinuousIntegration.TOSCACIExecution.TestResult.JUnit
{
    /// <summary>
    /// The junit result document: the overall execution state and the test suites.
    /// </summary>
    [XmlRoot(ElementName = "testResult")]
    public class JUnitRootNode
    {
        /// <summary>
        /// Passed, Failed or Skipped, as worked out by CreateResult.
        /// </summary>
        [XmlElement(ElementName = "executionState")]
        public string Status { get; set; }

        [XmlElement(ElementName = "testsuites")]
        public JUnitTestSuitesNode TestSuites { get; set; }
    }

    public class JUnitTestSuitesNode
    {
        /// <summary>
        /// XmlElement on a list writes each suite as a sibling testsuite element, with no extra
        /// wrapper element.
        /// </summary>
        [XmlElement(ElementName = "testsuite")]
        public List<JUnitTestSuiteNode> TestSuite { get; set; } = new List<JUnitTestSuiteNode>();
    }

    public class JUnitTestSuiteNode
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlAttribute(AttributeName = "tests")]
        public string Tests { get; set; }

        [XmlAttribute(AttributeName = "failures")]
        public string Failures { get; set; }

        [XmlAttribute(AttributeName = "skipped")]
        public string Skipped { get; set; }

        [XmlAttribute(AttributeName = "time")]
        public string Time { get; set; }

        [XmlAttribute(AttributeName = "timestamp")]
        public string TimeStamp { get; set; }

        [XmlElement(ElementName = "testcase")]
        public List<JUnitTestCaseNode> TestCase { get; set; } = new List<JUnitTestCaseNode>();

        [XmlElement(ElementName = "system-out")]
        public string Log { get; set; }
    }

    public class JUnitTestCaseNode
    {
        [XmlAttribute(AttributeName = "name")]
        public string Name { get; set; }

        [XmlAttribute(AttributeName = "time")]
        public string Time { get; set; }

        [XmlAttribute(AttributeName = "timestamp")]
        public string TimeStamp { get; set; }

        /// <summary>
        /// Its presence marks the skip: an empty string writes an empty skipped element, while null
        /// writes none.
        /// </summary>
        [XmlElement(ElementName = "skipped")]
        public string Skipped { get; set; }

        /// <summary>
        /// Null for passed and unrun entries, so no failure element is written for them.
        /// </summary>
        [XmlElement(ElementName = "failure")]
        public JUnitTestCaseFailure Failure { get; set; }

        [XmlElement(ElementName = "system-out")]
        public string Log { get; set; }
    }

    public class JUnitTestCaseFailure
    {
        [XmlAttribute(AttributeName = "message")]
        public string Message { get; set; }

        /// <summary>
        /// Written as the failure element's text content; CreateTestCase puts the entry's log here.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }
}
