  using System;

namespace TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Attributes
{
    /// <summary>
    ///  Represents an argument.
    /// </summary>
    public class AbstractArgumentAttribute : Attribute
    {
        private char shortName;
        private object defaultValue;

        /// <summary>
        ///  Initializes a new AbstractArgument.
        /// </summary>
        /// <param name="shortName">
        /// Determines the separator char of the argument. Required by the parse.
        /// </param>
        protected AbstractArgumentAttribute(char shortName)
        {
            this.shortName = shortName;
            // UniqueName is taken once from the constructor's short name. The internal ShortName
            // setter does not update it, so the map key keeps the original char.
            UniqueName = new string(shortName, 1);
        }

        /// <summary>
        /// Gets the short name.
        /// </summary>
        public virtual char ShortName
        {
            get { return shortName; }
            internal set { shortName = value; }
        }

        /// <summary>
        /// Gets or set whether the argument is required or optional.
        /// Defaults to false (optional).
        /// </summary>
        public virtual bool Required { get; set; }

        /// <summary>
        /// Gets or sets the default value.
        /// The defaultValue is used when no value is passed as CommandLine Argument
        /// </summary>
        public virtual object DefaultValue
        {
            get
            {
                return defaultValue;
            }

            set
            {
                defaultValue = value;
                // Assigning any value, null included, counts as a default. An attribute whose
                // DefaultValue is never assigned makes SetDefault apply nothing.
                HasDefaultValue = true;
            }
        }

        /// <summary>
        /// Gets the unique name used in the ArgumentMap.
        /// </summary>
        internal string UniqueName { get; private set; }

        /// <summary>Gets or sets a value indicating whether the attribute has a default value.</summary>
        /// <value><c>true</c> if the attribute has a default value; otherwise, <c>false</c>.</value>
        internal bool HasDefaultValue { get; private set; }
    }
}
