/*
 * Immutable pair of a test event name and its result-folder value, built from each parsed
 * testevent node.
 */
namespace TOSCAContinuousIntegration.TOSCACIClient.TestConfiguration
{
    public class TestEventData
    {
        public TestEventData(string name, string resultFolder)
        {
            Name = name;
            ResultFolder = resultFolder;
        }

        public string Name { get; }
        public string ResultFolder { get; }
    }
}
