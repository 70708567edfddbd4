/*
 * Holds an ordered list of sheet tags with unique names and stores it as a sheetTags element in an
 * XML settings document. Add, and so Load, skip any tag whose name is already present, and Find
 * returns the first tag with exactly that name. Save rebuilds the element from scratch, while Load
 * clears the list and recreates each tag from its element. Clone and isEqual go tag by tag through
 * each tag's own Clone and isEqual.
 */
using System.Collections.Generic;
using System.Xml;
using SongDatabase.Services;

namespace Song.Model
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SheetTagManager
    {
        private List<SheetTag> sheetTags = new List<SheetTag>();

        // ---------------------------------
        // public
        public SheetTagManager()
        {
        }

        public List<string> GetNames()
        {
            List<string> res = new List<string>();
            foreach (SheetTag st in sheetTags)
            {
                res.Add(st.Name);
            }

            return res;
        }

        public bool Add(SheetTag sheetTag)
        {
            // Names are compared with ==, so matching is exact and case-sensitive. A duplicate is
            // not added, and false is returned.
            SheetTag st = Find(sheetTag.Name);
            if (st == null)
            {
                sheetTags.Add(sheetTag);
                return true;
            }

            return false;
        }

        public void Remove(SheetTag sheetTag)
        {
            sheetTags.Remove(sheetTag);
        }

        public bool Remove(string name)
        {
            SheetTag st = Find(name);
            if (st != null)
            {
                sheetTags.Remove(st);
                return true;
            }

            return false;
        }

        public SheetTag Find(string name)
        {
            return sheetTags.Find((st) => { return st.Name == name; });
        }

        public void Save(XmlDocument xmlDocument, XmlNode root)
        {
            XmlNode rs;
            rs = root.SelectSingleNode("sheetTags");
            // Drops any earlier sheetTags element, so repeated saves do not leave stale or doubled
            // tags.
            if (rs != null) { root.RemoveChild(rs); }
            rs = root.AppendChild(xmlDocument.CreateElement("sheetTags"));
            foreach (SheetTag st in sheetTags)
            {
                st.Save(xmlDocument, rs);
            }
        }

        public void Load(XmlDocument xmlDocument, XmlNode root)
        {
            sheetTags.Clear();
            XmlNode rs;
            rs = root.SelectSingleNode("sheetTags");
            if (rs != null)
            {
                XmlNode node = rs.FirstChild;
                while (node != null)
                {
                    // Only elements with exactly one attribute are read. That attribute's value
                    // must be an eType name, or Enum.Parse throws, and the element's name becomes
                    // the tag name.
                    if (node.Attributes.Count == 1)
                    {
                        SheetTag st = CreateSheetTag((SheetTag.eType)System.Enum.Parse(typeof(SheetTag.eType), node.Attributes[0].Value), node.Name);
                        // CreateSheetTag returns null for any type other than eFormat, so such
                        // elements are skipped.
                        if (st != null)
                        {
                            st.Load(xmlDocument, node);
                            Add(st);
                        }
                    }
                    node = node.NextSibling;
                }
            }
        }

        public void Save(SettingsManager settings)
        {
            XmlNode rs = settings.GetXmlDocument().SelectSingleNode("Settings");
            Save(settings.GetXmlDocument(), rs);
            // Flags the settings as changed; Load does not touch this flag.
            settings.SetChanged(true);
        }
        public void Load(SettingsManager settings)
        {
            XmlNode rs = settings.GetXmlDocument().SelectSingleNode("Settings");
            Load(settings.GetXmlDocument(), rs);
        }

        public SheetTagManager Clone()
        {
            SheetTagManager sheetTagManager = new SheetTagManager();

            foreach (SheetTag st in sheetTags)
            {
                // Each tag is cloned, so the copy shares no tag objects with this manager and
                // keeps the same order.
                sheetTagManager.Add(st.Clone());
            }

            return sheetTagManager;
        }

        public bool isEqual(SheetTagManager sheetTagManager)
        {
            if (sheetTagManager.sheetTags.Count != sheetTags.Count)
            {
                return false;
            }

            for (int i = 0; i < sheetTags.Count; i++)
            {
                // Tags are compared by position, so the same tags in a different order count as
                // unequal.
                if (sheetTagManager.sheetTags[i].isEqual(sheetTags[i]) == false)
                {
                    return false;
                }
            }

            return true;
        }
        // -------------------------------------------
        // static
        static public SheetTag CreateSheetTag(SheetTag.eType t, string name)
        {
            if (t == SheetTag.eType.eFormat)
            {
                return new SheetTagFormat(name);
            }

            return null;
        }

    }
}
