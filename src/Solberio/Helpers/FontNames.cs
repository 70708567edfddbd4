using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace Solberio.Helpers
{
    /// <summary>
    /// Names of the installed font families, read once, for the font pickers of the options pages.
    /// </summary>
    internal static class FontNames
    {
        private static List<string> families;

        public static List<string> InstalledFamilies()
        {
            if (families == null)
            {
                List<string> names = new List<string>();
                using (InstalledFontCollection fonts = new InstalledFontCollection())
                {
                    foreach (FontFamily family in fonts.Families)
                        names.Add(family.Name);
                }
                families = names;
            }
            return families;
        }
    }
}
