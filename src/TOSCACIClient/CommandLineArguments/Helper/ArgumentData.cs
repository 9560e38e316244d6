  using System;
using System.Reflection;
using TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Attributes;
using TOSCAContinuousIntegration.TOSCACIClient.Exceptions;

namespace TOSCAContinuousIntegration.TOSCACIClient.CommandLineArguments.Helper
{
    /// <summary>
    /// Represents a propertie's [Argument ....] attribute.
    /// Provides methods to set the value and determine the current state.
    /// </summary>
    internal class ArgumentData
    {
        /// <summary>
        /// Attribute values are copied at construction, so later changes to the attribute are not
        /// seen here.
        /// </summary>
        private readonly AbstractArgumentAttribute attribute;
        private readonly PropertyInfo property;
        private readonly bool required;
        private readonly char shortName;
        private readonly object defaultValue;
        private readonly bool hasDefaultValue;
        /// <summary>
        /// Initializes a new ArgumentData.
        /// </summary>
        /// <param name="propertyInfo">
        /// The <code>PropertyInfo</code> of a property witch defines an argument.
        /// </param>
        /// <param name="argumentAttribute">
        /// The <code>ArgumentAttribute</code> assigned to the property.
        /// </param>
        public ArgumentData(PropertyInfo propertyInfo, AbstractArgumentAttribute argumentAttribute)

        {
            if (argumentAttribute == null)
            {
                throw new ArgumentNullException(
                    "argumentAttribute",
                    Constants.Message_AttributeCannotBeNull);
            }

            if (propertyInfo == null)
            {
                throw new ArgumentNullException(
                    "propertyInfo",
                    Constants.Message_PropertyCannotBeNull);
            }

            required = argumentAttribute.Required;
            shortName = argumentAttribute.ShortName;
            defaultValue = argumentAttribute.DefaultValue;
            hasDefaultValue = argumentAttribute.HasDefaultValue;
            attribute = argumentAttribute;


            property = propertyInfo;
        }


        /// <summary>
        /// Gets the short name of the described argument.
        /// </summary>
        public char ShortName
        {
            get { return shortName; }
        }

        /// <summary>
        /// Gets value determing whether the argument is optional or required.
        /// </summary>
        public bool Required
        {
            get { return required; }
        }

        /// <summary>
        /// Gets whether the argument already sent his values or not.
        /// </summary>
        public bool PropertyReceivedValue { get; private set; }

        /// <summary>
        /// Sets a value to the target.
        /// </summary>
        /// <param name="value">The new value.</param>
        /// <param name="target">The target.</param>
        /// <returns>True if successfull, otherwise false.</returns>
        public bool SetValue(string value, object target)
        {
            try
            {
                object convertedValue =  null;

                Type type = property.PropertyType;

                // Enum names match case-insensitively. Enum.Parse also accepts numeric text.
                if (type.IsEnum)
                {
                    convertedValue = Enum.Parse(type, value, true);
                }
                else
                {
                    // A nullable property is converted to its underlying type, e.g. "5" becomes an
                    // int for an int? property. Text can therefore never produce null, and an
                    // empty string fails with FormatException.
                    Type underlyingTypeCandiate = Nullable.GetUnderlyingType(type) ?? type;
                    convertedValue = Convert.ChangeType(value, underlyingTypeCandiate);
                }
                property.SetValue(target, convertedValue,null);
                // The flag is set only after the assignment succeeded, so a failed conversion
                // leaves the argument unreceived.
                PropertyReceivedValue = true;
            }
            catch (InvalidCastException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        ///  Sets the default value to the target.
        /// </summary>
        /// <param name="target">The target to set the option.</param>
        public void SetDefault(object target)
        {
            // Applying a default does not set PropertyReceivedValue, so a default never counts as
            // a received value.
            if (hasDefaultValue)
            {
                try
                {
                    property.SetValue(target, defaultValue, null); 
                }
                catch (Exception e)
                {
                    // A default whose type does not fit the property fails here as a
                    // ClientException, not as a parse failure.
                    throw new ClientException("Default Value cannot be set", e);
                }
                
            }

        }      
    }
}
