/*
 * Entry point of the command-line client. It parses the arguments twice: first into the base
 * Arguments to read the mode, then into a mode-specific subclass. It picks a dispatcher from the
 * mode and from the configuration file's content, and calls that dispatcher in a fixed order. When
 * execution results are considered, it maps the result document to the process exit code. Any
 * exception ends the process with -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using TOSCAContinuousIntegration.TOSCACIClient;
using TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments;
using TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Attributes;
using TOSCAContinuousIntegration.TOSCACIClient.Dispatching;
using TOSCAContinuousIntegration.TOSCACIClient.TestConfiguration;
using TOSCAContinuousIntegration.TOSCACISharedLib.Extensions;
using TOSCAContinuousIntegration.TOSCACISharedLib.Logging;
using TOSCAContinuousIntegration.TOSCACISharedLib.Utils;

namespace TOSCAContinuousIntegration.TOSCACIClient
{
    public class Program
    {
        public enum ModeFor
        {
            local,

            distributed
        }

        private static void Main(string[] args)
        {
            ShowHeader();

            var parser = new CLArgumentParser();
            var arguments = new Arguments();

            try
            {
                // This first pass only needs Mode, which is required. The full set of options is
                // read again into a subclass in CreateDispatcher.
                parser.ParseArguments(args, arguments);

                var dispatcher = CreateDispatcher(args, arguments, parser);

                // The using block sits inside the try, so the dispatcher is disposed before either
                // catch block runs and calls Environment.Exit.
                using (dispatcher)
                {
                    // The calls run in a fixed order: result-type check, connect, show details,
                    // execute, and only then read ResultSaveLocation and ResultDocument.
                    dispatcher.CheckIfResultTypeIsSupported();
                    dispatcher.Connect();

                    dispatcher.ShowDetails();

                    dispatcher.Execute();

                    PrintInfoAboutResultFile(dispatcher);

                    // Unless a command-line value or the setting turns this on, the process exits
                    // with 0 whatever the test outcome was.
                    if (ConsiderExecutionResult(arguments))
                    {
                        SetExitCodeAccordingToResult(dispatcher);
                    }
                }
            }
            catch (TimeoutException)
            {
                // A timeout ends the process with -1 without logging anything here.
                Environment.Exit(-1);
            }
            catch (Exception ex)
            {
                Logger.Error(MethodBase.GetCurrentMethod().DeclaringType, Logger.GetCurrentMethod() + ": " + ex.GetCompleteMessage());
                Environment.Exit(-1);
            }
        }

        private static void PrintInfoAboutResultFile(IDispatcher dispatcher)
        {
            if (!string.IsNullOrEmpty(dispatcher.ResultSaveLocation))
            {
                Logger.Info(MethodBase.GetCurrentMethod().DeclaringType, "Result was printed to >" + dispatcher.ResultSaveLocation + "<");
            }
        }

        /// <summary>
        /// Sets Environment.ExitCode instead of calling Exit, so the process ends normally with
        /// that code once Main returns.
        /// </summary>
        private static void SetExitCodeAccordingToResult(IDispatcher dispatcher)
        {
            var mapper = new ExitCodeMapper(dispatcher.ResultDocument);
            var (exitCode, description) = mapper.GetExitCode();
            // An unrecognised execution state leaves the exit code at its current value and logs
            // nothing.
            if (!exitCode.HasValue)
            {
                return;
            }

            Logger.Info(MethodBase.GetCurrentMethod().DeclaringType, description);

            Environment.ExitCode = exitCode.Value;
        }

        /// <summary>
        /// The same args are parsed again into LocalArguments or DistributedArguments, so the
        /// options specific to each mode are filled in. Any other Mode value throws, and Main turns
        /// that into exit code -1.
        /// </summary>
        private static IDispatcher CreateDispatcher(string[] args, Arguments arguments,
            CLArgumentParser parser)
        {
            switch (arguments.Mode)
            {
                case ModeFor.local:
                {
                    var localArguments = new LocalArguments();

                    parser.ParseArguments(args, localArguments);

                    var dispatcher = new LocalDispatcher(localArguments);

                    Logger.Debug(MethodBase.GetCurrentMethod().DeclaringType, "Arguments for local execution found");

                    return dispatcher;
                }
                case ModeFor.distributed:
                {
                    var distributedArguments = new DistributedArguments();

                    parser.ParseArguments(args, distributedArguments);

                    var dispatcher = CreateRemoteDispatcher(distributedArguments);

                    Logger.Debug(MethodBase.GetCurrentMethod().DeclaringType,
                        "Arguments for remote execution found");

                    return dispatcher;
                }
                default:
                    throw new Exception("Unknown Mode: " + arguments.Mode);
            }
        }

        /// <summary>
        /// Chooses among three dispatchers. Without a configuration path it returns CiDispatcher.
        /// When the file holds at least one test event it returns DexRemoteDispatcher. Otherwise it
        /// returns CiWithConfigDispatcher, which gets the raw file text.
        /// </summary>
        private static IDispatcher CreateRemoteDispatcher(DistributedArguments distributedArguments)
        {
            if (string.IsNullOrEmpty(distributedArguments.ConfigurationFilePath))
            {
                return new CiDispatcher(distributedArguments);
            }

            // A missing or unreadable file throws here, and Main turns that into exit code -1.
            var config = File.ReadAllText(distributedArguments.ConfigurationFilePath);
            Logger.Debug(MethodBase.GetCurrentMethod().DeclaringType, "Configuration file content: " + config);

            if (TryGetTestEvents(config, out var events))
            {
                var distributedDocument = new XmlDocument();
                // The file is loaded again unchanged, so the dispatcher gets the document as
                // written and not the NormalizeCase result used for detection.
                distributedDocument.LoadXml(config);

                return new DexRemoteDispatcher(distributedArguments, events, distributedDocument);
            }

            return new CiWithConfigDispatcher(distributedArguments, config);
        }

        /// <summary>
        /// Never throws, and events is always a non-null list, empty whenever false is returned.
        /// Malformed XML, a root element other than testconfiguration, or any other deserialization
        /// error is logged at debug level and gives false.
        /// </summary>
        private static bool TryGetTestEvents(string xmlcontent, out List<TestEventData> events)
        {
            events = new List<TestEventData>();
            try
            {
                var content = new XmlDocument();
                content.LoadXml(xmlcontent);

                content = content.NormalizeCase();

                if (content.DocumentElement == null)
                {
                    return false;
                }

                var reader = new XmlNodeReader(content.DocumentElement);
                var serializer = new XmlSerializer(typeof(TestConfigurationRootNode));
                var configurationNode = serializer.Deserialize(reader) as TestConfigurationRootNode;
                // If the cast gives null, the null-conditional comparison is false, so no events
                // are reported.
                if (configurationNode?.TestEvents.Count > 0)
                {
                    foreach (var testEvent in configurationNode.TestEvents)
                    {
                        // Each testevent element's text becomes the event name, with its
                        // resultfolder attribute kept as a string.
                        events.Add(new TestEventData(testEvent.Value, testEvent.ResultFolder));
                    }

                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                Logger.Debug(MethodBase.GetCurrentMethod().DeclaringType, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// An explicit -x value takes precedence, and only when it is absent does the
        /// ConsiderExecutionResult setting apply, whose default is False.
        /// </summary>
        private static bool ConsiderExecutionResult(Arguments arguments)
        {
            return arguments.ConsiderExecutionResult ??
                   Properties.Settings.Default.ConsiderExecutionResult;
        }

        #region Header

        /// <summary>
        /// Prints a fixed banner in which the version line is padded with spaces to 39 characters
        /// so its closing asterisk lines up. This requires the version string to be at most 39
        /// characters long, since a negative count makes the string constructor throw.
        /// </summary>
        private static void ShowHeader()
        {
            var assemblyVersion = AssemblyUtils.AssemblyVersion;
            var length = assemblyVersion.Length;
            var supplement = new string(' ', 39 - length);

            Console.Write(
                "*********************************************************\n" +
                $"* Sellevia                                             *\n" +
                $"* www.vendor.example                                    *\n" +
                $"* support@vendor.example                                *\n" +
                $"*********************************************************\n" +
                $"* TOSCACI-Client {assemblyVersion}{supplement}*\n" +
                $"*********************************************************\n\n\n");
        }

        #endregion

        #region Argument classes

        /// <summary>
        /// Base options shared by both modes. The parser fills them from single-character switches,
        /// and the [Usage] method supplies the help text.
        /// </summary>
        public class Arguments
        {
            [Argument('r', DefaultValue = "")]
            public string ResultFilePath { get; set; }

            [Argument('t')]
            public string ResultType { get; set; }

            [Argument('c')]
            public string ConfigurationFilePath { get; set; }

            [Argument('m', Required = true)]
            public ModeFor Mode { get; set; }

            /// <summary>
            /// Nullable so that "not given" can be told apart from false and fall back to the
            /// setting.
            /// </summary>
            [Argument('x')]
            public bool? ConsiderExecutionResult { get; set; }

            [Usage]
            public virtual string GetUsageMessage()
            {
                var helpText = new StringBuilder();
                helpText.AppendLine("Please use the following command line syntax:");
                helpText.AppendLine("TOSCACIClient.exe -m local|distributed");

                return helpText.ToString();
            }
        }

        /// <summary>
        /// Adds the endpoint and login options used only in distributed mode.
        /// </summary>
        public sealed class DistributedArguments : Arguments
        {
            [Argument('e')]
            public string EndPointAddress { get; set; }

            [Argument('l')]
            public string AuthenticationLogin { get; set; }

            [Argument('p')]
            public string AuthenticationPassword { get; set; }

            [Usage]
            public override string GetUsageMessage()
            {
                var helpText = new StringBuilder();
                helpText.AppendLine("Please use the following command line syntax:");
                helpText.AppendLine(
                    "TOSCACIClient.exe -m distributed [-r <result file path>] [-c <configuration file path>] [-e <endpoint address>] [-l <webservice authentication login>] [-p <webservice authentication password>] [-x <consider the result of execution>]");
                return helpText.ToString();
            }
        }

        /// <summary>
        /// Adds no options of its own. Its help text lists only -r and -c.
        /// </summary>
        internal sealed class LocalArguments : Arguments
        {
            [Usage]
            public override string GetUsageMessage()
            {
                var helpText = new StringBuilder();
                helpText.AppendLine("Please use the following command line syntax:");
                helpText.AppendLine("TOSCACIClient.exe -m local [-r <result file path>] [-c <configuration file path>]");

                return helpText.ToString();
            }
        }

        #endregion
    }
}
