// Stand-in for Tosca Commander, the test engine that runs Tosca tests on this machine. It is not rebuilt:
// this plain library opens a workspace file (path in the environment variable TOSCA_WORKSPACE) that lists
// ExecutionLists with their properties and ExecutionEntries, each entry with the outcome it gives when run,
// and TestEvents naming ExecutionLists. Running an entry reports that outcome with its start and end times.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace ToscaCommander
{
    public enum ExecutionOutcome
    {
        Passed,
        Failed,
        Error,
        NoResult
    }

    [XmlRoot("Workspace")]
    public class Workspace
    {
        public const string EnvironmentVariable = "TOSCA_WORKSPACE";

        [XmlElement("ExecutionList")]
        public List<ExecutionList> ExecutionLists { get; set; } = new List<ExecutionList>();

        [XmlElement("TestEvent")]
        public List<TestEvent> TestEvents { get; set; } = new List<TestEvent>();

        /// <summary>Opens the workspace named by the environment variable TOSCA_WORKSPACE.</summary>
        public static Workspace Open()
        {
            var path = Environment.GetEnvironmentVariable(EnvironmentVariable);
            if (string.IsNullOrEmpty(path))
            {
                throw new InvalidOperationException($"No Tosca workspace: the environment variable {EnvironmentVariable} is not set.");
            }

            using (var stream = File.OpenRead(path))
            {
                return (Workspace)new XmlSerializer(typeof(Workspace)).Deserialize(stream);
            }
        }

        /// <summary>The ExecutionLists a TestEvent names, in the event's order.</summary>
        public IEnumerable<ExecutionList> ExecutionListsOf(TestEvent testEvent)
        {
            return testEvent.ExecutionListNames.SelectMany(name => ExecutionLists.Where(list => list.Name == name));
        }
    }

    public class ExecutionList
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string UniqueId { get; set; }

        [XmlElement("Property")]
        public List<Property> Properties { get; set; } = new List<Property>();

        [XmlElement("ExecutionEntry")]
        public List<ExecutionEntry> Entries { get; set; } = new List<ExecutionEntry>();

        /// <summary>The value of the property with that name, compared without case; null when there is none.</summary>
        public string GetPropertyValue(string name)
        {
            return Properties.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase))?.Value;
        }
    }

    public class Property
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }
    }

    public class ExecutionEntry
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string UniqueId { get; set; }

        /// <summary>The outcome this entry gives when it is run.</summary>
        [XmlAttribute]
        public ExecutionOutcome Outcome { get; set; }

        [XmlAttribute]
        public string Log { get; set; }

        public ExecutionResult Run()
        {
            var startTime = DateTime.Now;
            return new ExecutionResult(Outcome, startTime, DateTime.Now, Log ?? string.Empty);
        }
    }

    public class ExecutionResult
    {
        public ExecutionResult(ExecutionOutcome outcome, DateTime startTime, DateTime endTime, string log)
        {
            Outcome = outcome;
            StartTime = startTime;
            EndTime = endTime;
            Log = log;
        }

        public ExecutionOutcome Outcome { get; }
        public DateTime StartTime { get; }
        public DateTime EndTime { get; }
        public string Log { get; }
    }

    public class TestEvent
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string UniqueId { get; set; }

        [XmlElement("ExecutionList")]
        public List<string> ExecutionListNames { get; set; } = new List<string>();
    }
}
