using System.Collections.Specialized;
using System.Configuration;

namespace TOSCAContinuousIntegration.TOSCACIClient.Properties
{
    [SettingsProvider(typeof(ExeConfigurationSettingsProvider))]
    internal sealed partial class Settings
    {
    }

    /// <summary>
    /// Reads the settings from the userSettings section of TOSCACIClient.exe.config; a setting that is not there keeps
    /// its default. Mono's LocalFileSettingsProvider loses the values of that section, so they are read through
    /// ConfigurationManager. The client never saves its settings.
    /// </summary>
    internal class ExeConfigurationSettingsProvider : SettingsProvider
    {
        public override string ApplicationName { get; set; } = "TOSCACIClient";

        public override void Initialize(string name, NameValueCollection config)
        {
            // ProviderBase.Initialize rejects a null or empty name, so the type name is used in
            // its place.
            base.Initialize(string.IsNullOrEmpty(name) ? nameof(ExeConfigurationSettingsProvider) : name, config);
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
        {
            // Without such a section the lookup gives null, and every setting then keeps its
            // default.
            var section = ConfigurationManager.GetSection("userSettings/" + context["GroupName"]) as ClientSettingsSection;
            var values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in properties)
            {
                var value = new SettingsPropertyValue(property);
                var element = section?.Settings.Get(property.Name);
                // A setting without a value element leaves SerializedValue unset, so the
                // property's DefaultValue is used instead.
                if (element?.Value.ValueXml != null)
                {
                    value.SerializedValue = element.Value.ValueXml.InnerText;
                }

                value.IsDirty = false;
                values.Add(value);
            }

            return values;
        }

        /// <summary>
        /// Save() writes nothing, so values set at run time last only until the process ends.
        /// </summary>
        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
        {
        }
    }
}
