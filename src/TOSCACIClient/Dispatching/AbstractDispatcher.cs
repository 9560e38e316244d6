/*
 * Provides the shared base for dispatchers that run tests and store their XML result. A
 * constructor takes the parsed options and a result handler; the public constructor builds that
 * handler from a resolved result file path and result type. Subclasses implement Connect,
 * ShowDetails, Execute and the result-type check. Every result goes through HandleResult, which
 * turns a string into a cleaned XmlDocument, passes it to the handler and records where the
 * handler saved it. Dispose closes the service client a subclass exposes, or aborts it if it is
 * faulted.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Security;
using System.ServiceModel;
using TOSCAContinuousIntegration.TOSCACIClient.Properties;
using TOSCAContinuousIntegration.TOSCACIClient.Utils;
using TOSCAContinuousIntegration.TOSCACISharedLib.Logging;
using TOSCAContinuousIntegration.TOSCACISharedLib.Utils;
using TOSCAContinuousIntegration.TOSCACISharedLib.Extensions;

namespace TOSCAContinuousIntegration.TOSCACIClient.Dispatching
{
    using TOSCAContinuousIntegration.TOSCACISharedLib;

    public abstract class AbstractDispatcher<T> : IDispatcher, IDisposable where T : Program.Arguments
    {
        /// <summary>
        /// Writes each result document; assigned once in Init and used by every HandleResult call.
        /// </summary>
        private IXmlResultHandler xmlResultHandler;
        protected T Options { get; private set; }

        /// <summary>
        /// Lets callers inject their own result handler instead of the file-writing default.
        /// </summary>
        internal AbstractDispatcher(T options, IXmlResultHandler xmlResultHandler)
        {
            Init(options, xmlResultHandler);
        }

        /// <summary>
        /// GetResultFilePath and GetResultType take the options as a parameter because Options is
        /// not assigned until Init runs.
        /// </summary>
        public AbstractDispatcher(T options)
        {
            Init(options, new XmlResultHandler( GetResultFilePath(options),
                new CiXmlWriter(),
                GetResultType(options)));
        }

        private void Init(T options, IXmlResultHandler xmlResultHandler)
        {
            Options = options;
            this.xmlResultHandler = xmlResultHandler;
        }

        public XmlDocument ResultDocument { get; protected set; }

        public abstract void Connect();

        public abstract void ShowDetails();

        public abstract void Execute();

        public abstract void CheckIfResultTypeIsSupported();

        /// <summary>
        /// The service client the dispatcher connected with, closed at Dispose; null when it has none.
        /// </summary>
        protected virtual ICommunicationObject ServiceClient => null;

        /// <summary>
        /// Closing a faulted WCF channel throws, so a faulted client is aborted instead. Close can
        /// also fail with a CommunicationException or TimeoutException, and Abort then releases the
        /// channel. Nothing happens when the subclass exposes no client.
        /// </summary>
        public void Dispose()
        {
            var serviceClient = ServiceClient;
            if (serviceClient == null) return;
            try
            {
                if (serviceClient.State == CommunicationState.Faulted) serviceClient.Abort();
                else serviceClient.Close();
            }
            catch (Exception e) when (e is CommunicationException || e is TimeoutException)
            {
                serviceClient.Abort();
            }
        }

        public string ResultSaveLocation { get; set; }

        /// <summary>
        /// Invalid XML characters are stripped first, because LoadXml throws an XmlException on any
        /// of them; other malformed content still throws.
        /// </summary>
        public XmlDocument GetXML(string resultString)
        {
            var xmlResult = resultString.CleanInvalidXmlCharacters();
            var xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(xmlResult);
            return xmlDocument;
        }

        /// <summary>
        /// Returns an empty string when reading the temp path raises a SecurityException, and
        /// GetResultFilePath then returns that empty path unchanged.
        /// </summary>
        private static string DefaultPath
        {
            get
            {
                try
                {
                    return Path.GetTempPath() + "\\TOSCACIClientResult.xml";
                }
                catch (SecurityException e)
                {
                    Logger.Error(MethodInfo.GetCurrentMethod().DeclaringType,"recieving the systems temp path threw an exception: " + e.GetCompleteMessage());
                    return string.Empty;
                }
            }
        }

        protected string GetResultType()
        {
            return GetResultType(Options);
        }

        /// <summary>
        /// An empty or null ResultType in the options falls back to the configured default; for
        /// example, "" yields Settings.Default.ResultType.
        /// </summary>
        protected static string GetResultType(T options)
        {
            var resultType = options.ResultType;
            if (!string.IsNullOrEmpty(resultType))
            {
                return resultType;
            }

            return Settings.Default.ResultType;
        }

        /// <summary>
        /// The path is chosen in this order: the command-line argument, then the configured path
        /// with environment variables expanded (for example "%TEMP%\out.xml" becomes the real temp
        /// folder plus "out.xml"), then DefaultPath.
        /// </summary>
        protected static string GetResultFilePath(Program.Arguments args)
        {
            var resultFilePath = string.Empty;

            if (!string.IsNullOrEmpty(args.ResultFilePath))
                resultFilePath = args.ResultFilePath;
            else if (!string.IsNullOrEmpty(Settings.Default.PathToResultFile))                
                resultFilePath = Environment.ExpandEnvironmentVariables(Settings.Default.PathToResultFile);
            else
                resultFilePath = DefaultPath;

            resultFilePath = Util.Clean(resultFilePath);

            // An empty path skips the directory handling below.
            if (string.IsNullOrEmpty(resultFilePath)) return resultFilePath;

            var fileInfo = new FileInfo(resultFilePath);

            // Write access is tested only for a directory this method has just created. A denied
            // directory switches the path to DefaultPath. Any exception leaves an empty path.
            if (!Directory.Exists(fileInfo.Directory.ToString()))
            {
                Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, "Directory >" + fileInfo.Directory.Name + "< does not exist! Try to create Directory.");
                try
                {
                    Directory.CreateDirectory(fileInfo.Directory.ToString());
                    if (!TOSCACIExecution.Utils.Util.HasWriteAccessToFolder(fileInfo.Directory.FullName))
                    {
                        Logger.Error(MethodInfo.GetCurrentMethod().DeclaringType, "Write-Access for Resultfile to path >" + fileInfo.Directory.Name + "< denied!");
                        Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, "Setting resultfilepath to default value >" + DefaultPath + "< .");
                        resultFilePath = DefaultPath;
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(MethodInfo.GetCurrentMethod().DeclaringType, "An Error occured during setting the result file path. " + e.GetCompleteMessage());
                    Logger.Info(MethodInfo.GetCurrentMethod().DeclaringType, "Setting resultfilepath to default value >" + DefaultPath + "< .");
                    resultFilePath = string.Empty;
                }

            }
            return resultFilePath;
        }

        protected void HandleResult(string result)
        {
            Logger.Debug(MethodInfo.GetCurrentMethod().DeclaringType, "HandleResult invoked");
            var xmlResult = GetXML(result);
            HandleResult(xmlResult);
        }

        /// <summary>
        /// ResultSaveLocation is read after the handler has run, so it reflects the path the
        /// handler actually used.
        /// </summary>
        protected void HandleResult(XmlDocument result)
        {
            ResultDocument = result;
            xmlResultHandler.HandleResult(result);
            ResultSaveLocation = xmlResultHandler.ResultFilePath;
        }
    }
}
