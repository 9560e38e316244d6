  using System.Collections.Generic;
using TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Attributes;

namespace TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Helper
{

    /// <summary>
    /// Maps CLIParser arguments and their UniqueName.
    /// </summary>
    internal class ArgumentsMap
    {
        /// <summary>
        /// Keyed by each argument's UniqueName. Two properties sharing a UniqueName end up as one
        /// entry, and the later one replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, ArgumentData> map;

        /// <summary>
        /// Initializes a new ArgumentsMap.
        /// </summary>
        internal ArgumentsMap()
        {
            map = new Dictionary<string, ArgumentData>();
        }


        /// <summary>
        /// Indexer.
        /// </summary>
        /// <param name="key">The name.</param>
        /// <returns>
        /// Null if the an argument with the specified name doesn't exist, otherwise
        /// the <code>ArgumentData</code> with that name.
        /// </returns>
        public ArgumentData this[string key]
        {
            get
            {
                ArgumentData result = null;

                // A missing name yields null rather than KeyNotFoundException, so callers must
                // check for null. A null key still throws, because Dictionary rejects null keys.
                if (map.ContainsKey(key))
                {
                    result = map[key]; 
                }

                return result;
            }

            set { map[key] = value; }
        }



        /// <summary>
        /// Create a map of the <code>ArgumentData</code> objects of the provided target.
        /// </summary>
        /// <param name="target">The object to retrieve the argument properties from.</param>
        /// <returns>Null if no property list could be retrieved, otherwise a ArgumentsMap with data.</returns>
        public static ArgumentsMap Create(object target)
        {
            var list = ReflectionHelper.RetrievePropertyList<AbstractArgumentAttribute>(target);

            if (list == null)
            {
                return null;
            }

            var result = new ArgumentsMap();
            foreach (var item in list)
            {
                // Properties missing either the invocation object or the attribute are skipped
                // without any message.
                if (item.InvocationObject != null && item.AttributeObject != null)
                {
                    var key = item.AttributeObject.UniqueName;
                    result[key] = new ArgumentData(item.InvocationObject, item.AttributeObject);
                }
            }                 

            return result;

        }

        /// <summary>
        /// Checks whether all arguments marked as 'Required = true', received a value or not.
        /// </summary>
        /// <returns>True is all required arguments received a value.</returns>
        public bool CheckRequired()
        {
            var result = true;

            // Scans every entry without stopping at the first miss. An empty map returns true.
            foreach (var arg in map.Values)
            {
                if (arg.Required && !arg.PropertyReceivedValue)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Sets the default values
        /// </summary>
        /// <param name="target">The target to set the value.</param>
        public void SetDefaultValues(object target)
        {
            // Runs SetDefault on every argument, whether or not it received a value. What happens
            // to a received value is left to ArgumentData.SetDefault.
            foreach (var arg in map.Values)
            {
                arg.SetDefault(target);              
            }

        }
    }
}
