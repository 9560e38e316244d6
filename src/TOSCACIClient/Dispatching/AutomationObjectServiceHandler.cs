using System;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization.Json;
using TOSCAContinuousIntegration.TOSCACIClient.Exceptions;
using TOSCAContinuousIntegration.TOSCACIClient.Properties;
using TOSCAContinuousIntegration.TOSCACISharedLib.Logging;
using ToscaAutomationObjectServiceDataContract;

namespace TOSCAContinuousIntegration.TOSCACIClient.Dispatching
{
    /// <summary>
    /// Hands the CI client's TestEvents to the Automation Object Service (setting AOServiceEndpoint), which has them
    /// executed without a workspace.
    /// </summary>
    internal class AutomationObjectServiceHandler
    {
        public const string EnqueueCiEventsPath = "EnqueueCiEvents";

        public static AutomationObjectServiceHandler Instance { get; } = new AutomationObjectServiceHandler();

        /// <summary>
        /// Posts the request as JSON within the setting AOServiceRequestTimeout.
        /// </summary>
        /// <exception cref="ClientException">The service can't be reached or refuses the request.</exception>
        public void EnqueueCiEvents(EnqueueCiTestEventsRequest request)
        {
            var uri = new Uri(new Uri(Settings.Default.AOServiceEndpoint.TrimEnd('/') + "/"), EnqueueCiEventsPath);
            Logger.Info(MethodBase.GetCurrentMethod().DeclaringType,
                $"Enqueuing {request.EventInfo.Count} TestEvents at the Automation Object Service >{uri}<");
            var httpRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpRequest.Method = "POST";
            httpRequest.ContentType = "application/json";
            httpRequest.Timeout = Settings.Default.AOServiceRequestTimeout;
            try
            {
                using (var body = httpRequest.GetRequestStream())
                {
                    new DataContractJsonSerializer(typeof(EnqueueCiTestEventsRequest)).WriteObject(body, request);
                }

                httpRequest.GetResponse().Dispose();
            }
            catch (WebException e)
            {
                throw new ClientException($"The Automation Object Service >{uri}< did not enqueue the TestEvents: {e.Message}", e);
            }
        }
    }
}
