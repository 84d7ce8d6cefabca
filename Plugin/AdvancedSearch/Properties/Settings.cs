namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.Properties {
    using System.Configuration;

    internal sealed partial class Settings {

        public Settings() {
            // Mono saves a setting that still holds its default value as empty, so that the path
            // delimiter "\" came back as "" after the first search. Each value is set once more
            // before saving, so that it is written as it is.
            this.SettingsSaving += (sender, e) => {
                foreach (SettingsPropertyValue value in this.PropertyValues) {
                    value.PropertyValue = value.PropertyValue;
                }
            };
        }
    }
}
