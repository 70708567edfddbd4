/*
 * Holds the program's name, its per-user data folder and the shareware web address from the
 * application settings.
 */
using System;
using System.IO;

namespace Common
{
    public class AppConfiguration
    {
        public AppConfiguration()
        {
            // Property initializers run first, so this uses "Solberio"; changing ProjectName later
            // leaves AppFolder unchanged.
            AppFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProjectName);
        }

        /// <summary>Holds config.xml, SongDB.eaf, SymbolLibrary2.ssl, GuitarChords.xml and the lock file.</summary>
        public string AppFolder { get; set; }

        public string ProjectName { get; set; } = "Solberio";

        public string SharewareUrl { get; set; } = Solberio.Properties.Settings.Default.EasyChordWeb_url;
    }
}
