/*
 * Picks ExecutionLists from the workspace by property criteria, runs their entries one at a time,
 * and builds a junit result from whatever has run so far. Start must be called first: it clears
 * the results and fixes the selected lists. RunNextEntry then fills the results dictionary, which
 * CreateInfo, CreateResult and the suite and test-case builders all read. An entry with no key
 * there counts as not run. ExecuteTest does the whole sequence in one call, while
 * LocalEntryExecutor calls Start, RunNextEntry and CreateResult itself so it can report between
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using ToscaCommander;
using TOSCAContinuousIntegration.TOSCACIExecution.Exceptions;
using TOSCAContinuousIntegration.TOSCACIExecution.TestResult.JUnit;
using TOSCAContinuousIntegration.TOSCACIExecution.Utils;

namespace TOSCAContinuousIntegration.TOSCACIExecution
{
    /// <summary>
    /// Runs the ExecutionLists of the Tosca workspace that a test configuration selects and builds their junit result.
    /// Without customProperties in the configuration, the lists whose property ContinuousIntegration is True are run;
    /// with them, the lists whose properties have all their values.
    /// </summary>
    public class CIExecutionManager
    {
        /// <summary>
        /// Compared case-insensitively, so "JUnit" and "JUNIT" are accepted as well.
        /// </summary>
        private const string SupportedResultType = "junit";

        /// <summary>
        /// Keyed by the entry object; an entry has run exactly when it has a key here. RunNextEntry
        /// fills it and Start clears it.
        /// </summary>
        private readonly Dictionary<ExecutionEntry, ExecutionResult> results = new Dictionary<ExecutionEntry, ExecutionResult>();
        /// <summary>
        /// Start replaces this list. Until then it is empty, so RunNextEntry returns null and
        /// CreateResult yields no suites.
        /// </summary>
        private List<ExecutionList> executionLists = new List<ExecutionList>();

        /// <summary>
        /// Runs every selected entry and returns the result document.
        /// </summary>
        /// <param name="resultType">The result type; junit is the one there is.</param>
        /// <param name="configuration">The content of the test configuration file, or null.</param>
        public string ExecuteTest(string resultType, string configuration = null)
        {
            // A null resultType also fails this check, and it throws before the workspace is
            // touched.
            if (!string.Equals(resultType, SupportedResultType, StringComparison.OrdinalIgnoreCase))
            {
                throw new CIException($"Result type '{resultType}' is not supported. Supported is '{SupportedResultType}'.");
            }

            // The configuration string goes through GetTestConfigurationDocument, which
            // lower-cases the names to match the lower-case XPath in ReadCustomProperties.
            Start(configuration == null ? null : CITestExecutionController.GetTestConfigurationDocument(configuration));
            // The loop body is empty because each call runs one entry; the loop stops once no
            // unrun entry is left.
            while (RunNextEntry() != null)
            {
            }

            // Called only after every entry has run, so no test case is skipped for being unrun.
            return Util.CreateXmlFromTypedTestResult(CreateResult()).OuterXml;
        }

        /// <summary>
        /// Selects the ExecutionLists to run.
        /// </summary>
        /// <param name="configuration">The case-normalized test configuration, or null.</param>
        /// <exception cref="CIException">No ExecutionList matches.</exception>
        public void Start(XmlDocument configuration)
        {
            // Gives an empty list when there is no configuration or it has no customproperty
            // elements.
            var criteria = ReadCustomProperties(configuration);
            if (criteria.Count == 0)
            {
                // Used only when the configuration names no properties; once any are given,
                // ContinuousIntegration is no longer required.
                criteria.Add(new KeyValuePair<string, string>("ContinuousIntegration", "True"));
            }

            // Clearing before reselecting makes a repeated Start run every entry again instead of
            // treating old results as done.
            results.Clear();
            // A list matches only if each criterion equals its property value, ignoring case. For
            // example, the criteria Env=prod and Team=A match Env=PROD, Team=a but not Env=prod,
            // Team=B.
            executionLists = Workspace.Open().ExecutionLists
                .Where(list => criteria.All(c => string.Equals(list.GetPropertyValue(c.Key), c.Value, StringComparison.OrdinalIgnoreCase)))
                .ToList();
            // Before this throws, executionLists is already an empty list and the results are
            // cleared.
            if (executionLists.Count == 0)
            {
                throw new CIException("No ExecutionList found with the properties " +
                                      string.Join(", ", criteria.Select(c => $"{c.Key}={c.Value}")) + ".");
            }
        }

        /// <summary>
        /// Runs the next entry that has not run yet.
        /// </summary>
        /// <returns>The finished entry, or null when every entry has run.</returns>
        public ExecutionEntryInfo RunNextEntry()
        {
            // Takes the first unrun entry in list order, then entry order.
            var entry = Entries.FirstOrDefault(e => !results.ContainsKey(e));
            if (entry == null)
            {
                return null;
            }

            // If Run throws, no result is stored, so the next call tries the same entry again.
            results[entry] = entry.Run();
            return CreateInfo(entry);
        }

        /// <summary>
        /// Lists every selected entry, whether it has run or not; unrun ones have an empty Result
        /// and Finished false.
        /// </summary>
        public ExecutionEntryInfo[] ExecutionEntryInfos => Entries.Select(CreateInfo).ToArray();

        /// <summary>
        /// The junit result as far as the execution got: entries not run yet are skipped.
        /// </summary>
        public JUnitRootNode CreateResult()
        {
            var suites = new JUnitTestSuitesNode();
            suites.TestSuite.AddRange(executionLists.Select(CreateTestSuite));
            // Failures and Skipped are count strings, so "0" means none. Failed outranks Skipped:
            // one suite with a failure gives Failed even if others have skips.
            var failed = suites.TestSuite.Any(suite => suite.Failures != "0");
            var skipped = suites.TestSuite.Any(suite => suite.Skipped != "0");
            return new JUnitRootNode
            {
                Status = failed ? "Failed" : skipped ? "Skipped" : "Passed",
                TestSuites = suites
            };
        }

        /// <summary>
        /// Worked out again on each access from the current executionLists.
        /// </summary>
        private IEnumerable<ExecutionEntry> Entries => executionLists.SelectMany(list => list.Entries);

        private static List<KeyValuePair<string, string>> ReadCustomProperties(XmlDocument configuration)
        {
            // A null configuration gives null here; a document with no matching elements gives an
            // empty node list.
            var properties = configuration?.SelectNodes("testconfiguration/customproperties/customproperty");
            return properties == null
                ? new List<KeyValuePair<string, string>>()
                : properties.Cast<XmlElement>()
                    .Select(p => new KeyValuePair<string, string>(p.GetAttribute("name"), p.InnerText))
                    .ToList();
        }

        private ExecutionEntryInfo CreateInfo(ExecutionEntry entry)
        {
            // result stays null for an entry that has not run.
            results.TryGetValue(entry, out var result);
            return new ExecutionEntryInfo
            {
                UniqueId = entry.UniqueId,
                Name = entry.Name,
                Result = result?.Outcome.ToString() ?? string.Empty,
                Finished = result != null
            };
        }

        private JUnitTestSuiteNode CreateTestSuite(ExecutionList list)
        {
            var testCases = list.Entries.Select(CreateTestCase).ToList();
            // Only entries that have run count toward the suite's time and timestamp.
            var runs = list.Entries.Where(results.ContainsKey).Select(entry => results[entry]).ToList();
            var testSuite = new JUnitTestSuiteNode
            {
                Name = list.Name,
                Id = list.UniqueId ?? string.Empty,
                Tests = testCases.Count.ToString(),
                Failures = testCases.Count(testCase => testCase.Failure != null).ToString(),
                Skipped = testCases.Count(testCase => testCase.Skipped != null).ToString(),
                Time = runs.Sum(run => (run.EndTime - run.StartTime).TotalSeconds).ToString("0.###", CultureInfo.InvariantCulture),
                TimeStamp = runs.Any() ? runs.Min(run => run.StartTime).ToString("s") : string.Empty
            };
            testSuite.TestCase.AddRange(testCases);
            return testSuite;
        }

        private JUnitTestCaseNode CreateTestCase(ExecutionEntry entry)
        {
            results.TryGetValue(entry, out var result);
            var testCase = new JUnitTestCaseNode
            {
                Name = entry.Name,
                Time = result == null ? string.Empty : (result.EndTime - result.StartTime).TotalSeconds.ToString("0.###", CultureInfo.InvariantCulture),
                TimeStamp = result?.StartTime.ToString("O") ?? string.Empty,
                Log = result?.Log ?? string.Empty
            };
            // A null outcome (not run) and any outcome other than Passed, Failed or Error fall to
            // default and are reported as skipped.
            switch (result?.Outcome)
            {
                case ExecutionOutcome.Passed:
                    break;
                case ExecutionOutcome.Failed:
                case ExecutionOutcome.Error:
                    // Failed and Error both become a junit failure, with a message such as "Test
                    // Error" and the log as its text.
                    testCase.Failure = new JUnitTestCaseFailure { Message = "Test " + result.Outcome, Text = result.Log };
                    break;
                default:
                    // An empty string rather than null, so an empty skipped element is written and
                    // the suite's Skipped count includes it.
                    testCase.Skipped = string.Empty;
                    break;
            }

            return testCase;
        }
    }
}
