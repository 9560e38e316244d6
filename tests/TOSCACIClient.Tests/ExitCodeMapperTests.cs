/*
 * Pins the exit code that ExitCodeMapper derives from a result document's executionState. Failed
 * gives -1, Skipped -2 and Passed 0; a result with no executionState gives -1, Running gives none
 * and a null document gives -3.
 */
using System.Xml;
using Xunit;

namespace TOSCAContinuousIntegration.TOSCACIClient.Tests
{
    public class ExitCodeMapperTests
    {
        [Theory]
        [InlineData("<testResult><executionState>Failed</executionState></testResult>", -1)]
        [InlineData("<testResult><executionState>Skipped</executionState></testResult>", -2)]
        [InlineData("<testResult><executionState>Passed</executionState></testResult>", 0)]
        [InlineData("<testResult><testsuites /></testResult>", -1)]
        [InlineData("<testResult><executionState>Running</executionState></testResult>", null)]
        public void ExecutionState_GivesExitCode(string result, int? expected)
        {
            var document = new XmlDocument();
            document.LoadXml(result);

            // GetExitCode returns a tuple, and only its nullable exitCode item is checked.
            Assert.Equal(expected, new ExitCodeMapper(document).GetExitCode().exitCode);
        }

        [Fact]
        public void NoResult_GivesMinusThree()
        {
            Assert.Equal(-3, new ExitCodeMapper(null).GetExitCode().exitCode);
        }
    }
}
