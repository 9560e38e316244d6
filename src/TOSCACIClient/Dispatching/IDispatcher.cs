  using System;
using System.Xml;

namespace TOSCAContinuousIntegration.TOSCACIClient.Dispatching
{
    /// <summary>
    /// Defines a contract between the TOSCA CI client and all its dispatchers
    /// </summary>
    public interface IDispatcher : IDisposable
    {
        /// <summary>
        /// Sets up all neccessary objects to start the dispatcher
        /// </summary>
        void Connect();

        /// <summary>
        /// Displays the details of the dispatcher (its state)
        /// </summary>
        void ShowDetails();

        /// <summary>
        /// Executes a TOSCA Commander execution. This could be either running the connected AUT, 
        /// saving the result locally or even sending a sos file to another program.
        /// </summary>
        void Execute();

        /// <summary>
        /// The xml document containing the results of a local execution of the AUT
        /// </summary>
        XmlDocument ResultDocument
        {
            get;
        }

        /// <summary>
        /// The location of the saved result (should it be a local execution)
        /// </summary>
        String ResultSaveLocation
        {
            get;
        }

        /// <summary>
        /// Checks if the chosen result type is supported
        /// </summary>
        void CheckIfResultTypeIsSupported();
    }
}
