/*
 * Adds the pieces a dispatcher needs to talk to a remote execution service. It picks credentials
 * from the arguments or from settings and hashes them with the configured algorithm. It reads a
 * test configuration document into a typed object whatever the case of its names. It also switches
 * a BasicHttpBinding to transport security when the endpoint address uses HTTPS. CiDispatcher
 * builds its service calls on these helpers.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;
using System.Xml.Serialization;
using TOSCAContinuousIntegration.TOSCACISharedLib.Encryption;
using TOSCAContinuousIntegration.TOSCACISharedLib.Logging;
using TOSCAContinuousIntegration.TOSCACIClient.Properties;
using TOSCAContinuousIntegration.TOSCACIClient.Utils;
using TOSCAContinuousIntegration.TOSCACIExecution.TestConfiguration;
using TOSCAContinuousIntegration.TOSCACIExecution.Utils;
using TOSCAContinuousIntegration.TOSCACISharedLib.Extensions;
using TOSCAContinuousIntegration.TOSCACISharedLib.Utils;

namespace TOSCAContinuousIntegration.TOSCACIClient.Dispatching
{
    using static Logger;
    using static MethodBase;

    public abstract class AbstractRemoteDispatcher : AbstractDispatcher<Program.DistributedArguments>
    {
        protected AbstractRemoteDispatcher(Program.DistributedArguments options, IXmlResultHandler xmlResultHandler) : base(
            options, xmlResultHandler)
        {
        }

        protected AbstractRemoteDispatcher(Program.DistributedArguments options) : base(options)
        {
        }

        /// <summary>
        /// Arguments win only when both login and password are non-empty; if either one is missing,
        /// both values come from settings. This method always returns true.
        /// </summary>
        internal bool TryGetUserAndPassword(out string user, out string password)
        {
            Info(GetCurrentMethod().DeclaringType, "Starting remote execution");
            Info(GetCurrentMethod().DeclaringType, "Configuration File Path:" + Options.ConfigurationFilePath);

            if ( !string.IsNullOrEmpty(Options.AuthenticationLogin) &&
                 !string.IsNullOrEmpty(Options.AuthenticationPassword))
            {
                Debug(GetCurrentMethod().DeclaringType,
                    "user credentials passed as argument.");
                user = Options.AuthenticationLogin;
                password = Options.AuthenticationPassword;
            }
            else
            {
                Debug(GetCurrentMethod().DeclaringType ,
                    "no username and/or password passed as argument.");

                Debug(GetCurrentMethod().DeclaringType,
                    "fallback to authentication credentials from config file.");

                user = Settings.Default.WebserviceAuthenticationUsername;
                password = Settings.Default.WebserviceAuthenticationPassword;
            }

            return true;
        }

        internal bool TryGetHashedUserAndPassword(out string userHash, out string passwordHash)
        {
            // Both outputs are set to empty before the credential lookup, so they hold a value
            // even on the false path.
            userHash = string.Empty;
            passwordHash = string.Empty;

            if (!TryGetUserAndPassword(out var user, out var password))
            {
                return false;
            }
            Debug(GetCurrentMethod().DeclaringType,
                $"credential encryption invoked. Using hashing algorithm: {HashingHandler.GetHashType(Settings.Default.HashingAlgorithm)}");

            // User and password are hashed separately with the same configured algorithm, and only
            // the hashes leave this method.
            userHash = HashingHandler.Hash(user, Settings.Default.HashingAlgorithm);
            passwordHash = HashingHandler.Hash(password, Settings.Default.HashingAlgorithm);

            return true;
        }

        /// <summary>
        /// Reads the test configuration document, whatever the case of its names, into the typed configuration.
        /// </summary>
        protected static T CreateTypedTestConfiguration<T>(XmlDocument xmlDocument) where T : AbstractCITestConfigurationRootNode
        {
            using (var reader = new XmlNodeReader(xmlDocument.NormalizeCase()))
            {
                // The cast holds because the serializer is built for typeof(T).
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// Only an "https" address combined with a BasicHttpBinding is changed, and its security
        /// mode is set to Transport. Any other scheme or binding type is left as configured.
        /// Connect calls this right after it constructs the client.
        /// </summary>
        internal static void InitBinding(ServiceEndpoint endpoint, EndpointAddress address)
        {
            if (address.Uri.Scheme == Uri.UriSchemeHttps)
            {
                if (endpoint.Binding is BasicHttpBinding httpBinding)
                {
                    httpBinding.Security.Mode = BasicHttpSecurityMode.Transport;
                }
            }
        }
    }
}
