using System.Configuration;

namespace WinTailMulti.Properties;

internal sealed partial class Settings
{
    public Settings()
    {
        // Mono writes a setting that still holds its default value as an empty value, which reads
        // back as an empty string or colour after a restart; each value is set again before a
        // save so that it is written as it is.
        SettingsSaving += delegate
        {
            foreach (SettingsPropertyValue value in PropertyValues)
            {
                value.PropertyValue = value.PropertyValue;
            }
        };
    }
}
