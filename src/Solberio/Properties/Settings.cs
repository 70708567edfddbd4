using System.Configuration;

namespace Solberio.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>The product page.</summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://www.songeditor.example/")]
        public string EasyChordWeb_url => (string)this["EasyChordWeb_url"];

        /// <summary>Base address of the tab site searched by NetSongManager.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("http://www.ultimate-guitar.com/")]
        public string TabSite_url
        {
            get => (string)this["TabSite_url"];
            set => this["TabSite_url"] = value;
        }

        /// <summary>Base address of the chord service read by GuitarChordManager.LoadFromApi.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("http://pargitaru.id.lv/api/")]
        public string ChordApi_url
        {
            get => (string)this["ChordApi_url"];
            set => this["ChordApi_url"] = value;
        }
    }
}
