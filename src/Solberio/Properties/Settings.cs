using System.Configuration;

namespace Solberio.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>The product page.</summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("https://www.solberio.com/")]
        public string EasyChordWeb_url => (string)this["EasyChordWeb_url"];
    }
}
