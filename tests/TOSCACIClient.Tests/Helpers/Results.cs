/*
 * Reads the result XML that the client writes, using XPath extension methods for the suite names
 * and the overall execution state. The constant is a test configuration that selects lists whose
 * Browser property is Chrome.
 */
using System.Linq;
using System.Xml;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests.Helpers
{
    internal static class Results
    {
        public const string ChromeConfiguration = @"<?xml version='1.0' encoding='utf-8'?>
<testConfiguration><customProperties><customProperty name='Browser'>Chrome</customProperty></customProperties></testConfiguration>";

        /// <summary>The names of the result's test suites, in order.</summary>
        public static string[] SuiteNames(this XmlDocument result)
        {
            return result.SelectNodes("testResult/testsuites/testsuite/@name").Cast<XmlNode>().Select(n => n.Value).ToArray();
        }

        public static string ExecutionState(this XmlDocument result)
        {
            // Returns null instead of throwing when the result has no executionState element.
            return result.SelectSingleNode("testResult/executionState")?.InnerText;
        }
    }
}
