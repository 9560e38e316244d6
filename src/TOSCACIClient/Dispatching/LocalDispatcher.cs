  using System;
using System.Reflection;
using TOSCAContinuousIntegration.TOSCACIClient.Exceptions;
using TOSCAContinuousIntegration.TOSCACIClient.Properties;
using TOSCAContinuousIntegration.TOSCACIClient.Utils;
using TOSCAContinuousIntegration.TOSCACIExecution;
using TOSCAContinuousIntegration.TOSCACISharedLib.Contracts;
using TOSCAContinuousIntegration.TOSCACISharedLib.Logging;

namespace TOSCAContinuousIntegration.TOSCACIClient.Dispatching
{
    /// <summary>
    /// Controls a test execution when it is executed from the local computer
    /// </summary>
    class LocalDispatcher : AbstractDispatcher<Program.LocalArguments>
    {
        /// <summary>
        /// The execution manager takes care of the test execution.
        /// </summary>
        private CIExecutionManager ciExecutionManager;

        /// <summary>
        /// Set only in Connect, like ciExecutionManager, so Execute needs Connect to have run
        /// first.
        /// </summary>
        private LocalEntryExecutor localEntryExecutor;

        /// <summary>
        /// Initializes a new LocalDispatcher
        /// </summary>
        /// <param name="options">
        /// Input arguments for the dispatcher
        /// </param>
        public LocalDispatcher(Program.LocalArguments options) : base(options)
        {
            Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType, "Constructor invoked");
        }

        #region IDispatcher Members

        /// <summary>
        /// Creates a new Execution Manager
        /// </summary>
        public override void Connect()
        {
            Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType, "Connect invoked");
            ciExecutionManager = new CIExecutionManager();
            // The result file path is fixed when connecting. Later changes to Options do not
            // affect it.
            this.localEntryExecutor = new LocalEntryExecutor(GetResultFilePath(Options));
        }

        /// <summary>
        /// Prints the client information 
        /// </summary>
        public override void ShowDetails()
        {
            Console.WriteLine(" Client state:\n---------------------------------------------------------");
            Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, " Client started");
            Console.WriteLine("---------------------------------------------------------");
        }

        /// <summary>
        /// Executes the tests with or without the use of the intermediary result functionality.
        /// </summary>
        /// <exception cref="ClientException">When the test execution couldn't be started because some error happeend</exception>
        public override void Execute()
        {
            // Used only on the path without intermediate results. The intermediate path always
            // produces "junit".
            var resultType = GetResultType();
            Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, "Starting local execution");
            Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, "Configuration File Path:" + Options.ConfigurationFilePath);
            try
            {
                var reportIntermediateResults = Settings.Default.ReportIntermediateResults;
                if (reportIntermediateResults)
                {
                    if (!string.IsNullOrEmpty(Options.ConfigurationFilePath))
                    {
                        var content = this.LoadConfig();
                        var xmlDocument = CITestExecutionController.GetTestConfigurationDocument(content);
                        // The executor builds the result itself, so its ResultDocument is taken
                        // over below instead of going through HandleResult.
                        localEntryExecutor.ExecuteTest("junit", xmlDocument);

                    }
                    else
                    {
                        // Without a configuration file, the executor runs with a null
                        // configuration document.
                        localEntryExecutor.ExecuteTest("junit", null);
                    }

                    ResultDocument = localEntryExecutor.ResultDocument;
                    
                }
                else
                {
                    var configFilePath = Options.ConfigurationFilePath;
                    if (!string.IsNullOrEmpty(configFilePath))
                    {
                        var content = this.LoadConfig();
                        HandleResult(ciExecutionManager.ExecuteTest(resultType, content));
                    }
                    else
                    {
                        HandleResult(ciExecutionManager.ExecuteTest(resultType));
                    }                                                                              
                }                                                
            }
            catch (Exception e)
            {
                // Wraps every exception, including a ClientException, and puts its type name in
                // the message.
                throw new ClientException(e.GetType().Name + " occured", e);
            }
            Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, "Test execution has been finished.");
        }

        private string LoadConfig()
        {
            // A missing or unreadable file throws here, and Execute wraps the exception in a
            // ClientException.
            var content = System.IO.File.ReadAllText(Options.ConfigurationFilePath);
            // Writes the whole configuration file to the debug log.
            Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType, "Configuration file content: " + content);
            return content;
        }

        /// <summary>
        /// Checks if the given result type is supported
        /// For more information see Util.CheckResultTypeForReportIntermediateResults()
        /// </summary>
        public override void CheckIfResultTypeIsSupported()
        {
            Util.CheckResultTypeForReportIntermediateResults(GetResultType());
        }

        #endregion
    }
}
