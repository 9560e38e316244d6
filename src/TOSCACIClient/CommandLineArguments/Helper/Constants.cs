  namespace TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Helper
{
    /// <summary> Shared literals.</summary>
    internal static class Constants
    {
        /// <summary>
        /// Message used to inform the caller that an attribute content cannot be null.
        /// </summary>
        public const string Message_AttributeCannotBeNull = "The attribute is mandatory.";

        /// <summary> Message used to inform the caller that the property content cannot be null. </summary>
        public const string Message_PropertyCannotBeNull = "The property is mandatory.";
    }
}
