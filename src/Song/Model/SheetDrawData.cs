/*
 * Finds runs of text wrapped in sheet tags inside the lyrics, works out where each run will sit
 * once the tag markers are removed, and returns the stripped lyrics split into lines. Tag names
 * come from the SheetTagManager, and each record keeps its tag, start and length.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Song.Model
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SheetDrawData
    {
        private int startPos;
        private int length;
        private SheetTag sheetTag;

        public int StartPos
        {
            get { return startPos; }
            set { startPos = value; }
        }

        public int Length
        {
            get { return length; }
            set { length = value; }
        }

        public SheetTag SheetTag
        {
            get { return sheetTag; }
            set { sheetTag = value; }
        }
        // --------------------------------------------
        // static
        static public string[] extractSheetData(string lyrics, SheetTagManager sheetTagManager, ref SortedDictionary<int, SheetDrawData> data)
        {
            List<string> names = sheetTagManager.GetNames();

            foreach (string n in names)
            {
                // Matches <name>text<\name>, where the closing tag has a literal backslash and the
                // text holds only letters, digits, hyphens and spaces.
                string regKey = string.Format("<{0}>([A-Za-z0-9\\- ]+)<\\\\{0}>", n);
                Match m = Regex.Match(lyrics, regKey);
                while (m.Success)
                {
                    SheetDrawData sd = new SheetDrawData();
                    sd.sheetTag = sheetTagManager.Find(n);
                    for (int i = 1; i <= 2; i++)
                    {
                        CaptureCollection cc = m.Groups[i].Captures;
                        for (int j = 0; j < cc.Count; j++)
                        {
                            Capture c = cc[j];
                            sd.startPos = c.Index;
                            sd.length = c.Length;
                        }
                    }
                    m = m.NextMatch();
                    // Keyed by the capture's index in the tagged lyrics, so entries come out in
                    // text order. SortedDictionary.Add throws if that index is already a key.
                    data.Add(sd.startPos, sd);
                }
            }

            int count = 0;
            foreach (KeyValuePair<int, SheetDrawData> s in data)
            {
                // Moves each start back past its own opening tag (name length plus 2) and past
                // every earlier tag pair (name length times 2 plus 5). For ab<x>CD<\x>e, the
                // capture at 5 becomes 5-3-0=2, which is its place in abCDe. This runs over every
                // entry in data, including any it held before the call.
                s.Value.startPos -= (s.Value.sheetTag.Name.Length + 2 + count);
                count += s.Value.sheetTag.Name.Length * 2 + 5;
            }

            string cleanLyrics = lyrics;
            foreach (string n in names)
            {
                cleanLyrics = cleanLyrics.Replace(string.Format("<{0}>", n), "");
                cleanLyrics = cleanLyrics.Replace(string.Format("<\\{0}>", n), "");
            }

            // Start positions count into the whole stripped text, not into the returned lines.
            return cleanLyrics.Split('\n');
        }
    }
}
