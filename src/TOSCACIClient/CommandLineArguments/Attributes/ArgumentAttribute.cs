  using System;

namespace TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Attributes
{
    /// <summary>
    /// Marker class to find arguments in a class.
    /// </summary>

    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    internal class ArgumentAttribute: AbstractArgumentAttribute
    {
        /// <summary>
        /// Initializes a new ArgumentAttribute.
        /// </summary>
        /// <param name="shortname">The argument's short name.</param>
        public ArgumentAttribute(char shortname)
            : base(shortname)
        {
        }
    }
}
