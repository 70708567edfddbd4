/*
 * Keeps the list of chord symbols, the chosen note naming style and the custom texts for the seven
 * natural notes, and persists them as an XML document. SaveToFile builds a Symbols root with
 * NoteSymbol, NoteSymbols and numbered Symbol1, Symbol2 children, each with optional numbered
 * Suffixes and Semitones, passes the bytes through SecureLib's Encrypt_fast and writes the result.
 * LoadFromFile reverses this and rebuilds the lists by probing numbered names until one is
 * missing. Save and Load reuse the path remembered by the last SaveToFile or LoadFromFile call,
 * and RestoreDefaults, UpdateSuffixes and HasDefaults manage the user drawing overrides.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace Song.Model {
    /// <summary>
    /// Holds all Chord Symbols.
    /// Load and save from file.
    /// </summary>
    [ComVisible(true)]
    public class SymbolManager {
        #region NoteSymbol Enum

        /// <summary>
        /// Stored in the file as its integer value, so reordering these members changes how
        /// existing files load.
        /// </summary>
        public enum eNoteSymbol {
            eBasic,
            eFullText,
            eRoman,
            eCustom
        }

        private eNoteSymbol noteSymbol;
        public eNoteSymbol NoteSymbol {
            get {
                return noteSymbol;
            }
            set {
                noteSymbol = value;
            }
        }
        #endregion

        /// <summary>
        /// Resets the list to the seven natural notes C to B with texts "1" to "7"; LoadFromFile
        /// calls it before reading saved texts and RestoreDefaults calls it to reset them. This
        /// order is also the order the texts are saved and read.
        /// </summary>
        void InitializeCustomNoteSymbols() {
            customNotes.Clear();
            customNotes.Add(new CustomNote(eNote.C, "1"));
            customNotes.Add(new CustomNote(eNote.D, "2"));
            customNotes.Add(new CustomNote(eNote.E, "3"));
            customNotes.Add(new CustomNote(eNote.F, "4"));
            customNotes.Add(new CustomNote(eNote.G, "5"));
            customNotes.Add(new CustomNote(eNote.A, "6"));
            customNotes.Add(new CustomNote(eNote.B, "7"));
        }

        /// <summary>
        /// Returns the text of the first entry for the note, or an empty string when there is none,
        /// e.g. for a note outside C to B or for any note before the list has been initialized.
        /// </summary>
        public string CustomNoteText(eNote note) {
            CustomNote ret = customNotes.Find((cn) => {
                return cn.Note == note;
            });
            return ret != null ? ret.Text : "";
        }

        /// <summary>
        /// Only changes an existing entry; a note with no entry is ignored, so no entries beyond
        /// the initialized seven can be added here.
        /// </summary>
        public void SetCustomNoteText(eNote note, string text) {
            CustomNote ret = customNotes.Find((cn) => {
                return cn.Note == note;
            });
            if (ret != null) {
                ret.Text = text;
            }
        }

        /// <summary>
        /// Writes the scalar fields of one symbol as child elements of root; the caller writes
        /// Suffixes and Semitones. Each value goes through ToString, so a null string field makes
        /// this throw. Three element names differ from their properties (HasParenthesis for
        /// Bracket, DrawingPosition for DrawPosition, DrawHorizontaly for DrawVertical), and
        /// LoadChordSymbol must use the same names.
        /// </summary>
        private void SaveChordSymbol(ChordSymbol cs, XmlDocument xmlDocument, XmlNode root) {
            root.AppendChild(xmlDocument.CreateElement("ID")).InnerText = cs.ID.ToString();
            root.AppendChild(xmlDocument.CreateElement("Priority")).InnerText = cs.Priority.ToString();
            root.AppendChild(xmlDocument.CreateElement("OrderForUI")).InnerText = cs.OrderForUI.ToString();
            root.AppendChild(xmlDocument.CreateElement("NameForUI")).InnerText = cs.NameForUI.ToString();
            root.AppendChild(xmlDocument.CreateElement("DrawSymbol")).InnerText = cs.DrawSymbol.ToString();
            root.AppendChild(xmlDocument.CreateElement("ComplexityCategory")).InnerText = cs.ComplexityCategory.ToString();
            root.AppendChild(xmlDocument.CreateElement("HasParenthesis")).InnerText = cs.Bracket.ToString();
            root.AppendChild(xmlDocument.CreateElement("DrawingPosition")).InnerText = cs.DrawPosition.ToString();
            root.AppendChild(xmlDocument.CreateElement("DrawHorizontaly")).InnerText = cs.DrawVertical.ToString();
            root.AppendChild(xmlDocument.CreateElement("UserDrawSymbol")).InnerText = cs.UserDrawSymbol.ToString();
            root.AppendChild(xmlDocument.CreateElement("UserDrawPosition")).InnerText = cs.UserDrawPosition.ToString();
            root.AppendChild(xmlDocument.CreateElement("UserBracket")).InnerText = cs.UserBracket.ToString();
            root.AppendChild(xmlDocument.CreateElement("UserDrawVertical")).InnerText = cs.UserDrawVertical.ToString();
        }

        /// <summary>
        /// Reads each element only when it is present, so a missing element leaves the symbol's
        /// current value; numbers and booleans go through int.Parse and bool.Parse, which throw on
        /// malformed text.
        /// </summary>
        private void LoadChordSymbol(ChordSymbol cs, XmlDocument xmlDocument, XmlNode root) {
            XmlNode node = root.SelectSingleNode("ID");
            if (node != null) {
                cs.ID = node.InnerText;
            }
            node = root.SelectSingleNode("Priority");
            if (node != null) {
                cs.Priority = int.Parse(node.InnerText);
            }
            node = root.SelectSingleNode("OrderForUI");
            if (node != null) {
                cs.OrderForUI = int.Parse(node.InnerText);
            }
            node = root.SelectSingleNode("NameForUI");
            if (node != null) {
                cs.NameForUI = node.InnerText;
            }
            node = root.SelectSingleNode("DrawSymbol");
            if (node != null) {
                cs.DrawSymbol = node.InnerText;
            }
            node = root.SelectSingleNode("ComplexityCategory");
            if (node != null) {
                cs.ComplexityCategory = node.InnerText;
            }
            node = root.SelectSingleNode("HasParenthesis");
            if (node != null) {
                cs.Bracket = bool.Parse(node.InnerText);
            }
            node = root.SelectSingleNode("DrawingPosition");
            if (node != null) {
                cs.DrawPosition = int.Parse(node.InnerText);
            }
            node = root.SelectSingleNode("DrawHorizontaly");
            if (node != null) {
                cs.DrawVertical = bool.Parse(node.InnerText);
            }
            // User values start as copies of the defaults just read, so a file without User*
            // elements yields overrides equal to the defaults; these lines must come after the
            // default reads and before the User* reads.
            cs.UserDrawSymbol = cs.DrawSymbol;
            cs.UserBracket = cs.Bracket;
            cs.UserDrawVertical = cs.DrawVertical;
            cs.UserDrawPosition = cs.DrawPosition;
            node = root.SelectSingleNode("UserDrawSymbol");
            if (node != null) {
                cs.UserDrawSymbol = node.InnerText;
            }
            node = root.SelectSingleNode("UserDrawPosition");
            if (node != null) {
                cs.UserDrawPosition = int.Parse(node.InnerText);
            }
            node = root.SelectSingleNode("UserBracket");
            if (node != null) {
                cs.UserBracket = bool.Parse(node.InnerText);
            }
            node = root.SelectSingleNode("UserDrawVertical");
            if (node != null) {
                cs.UserDrawVertical = bool.Parse(node.InnerText);
            }
        }

        /// <summary>
        /// Both use the remembered path, which is empty until SaveToFile or LoadFromFile has run.
        /// </summary>
        public void Save() {
            SaveToFile(filename);
        }

        public void Load() {
            LoadFromFile(filename);
        }

        /// <summary>
        /// Rebuilds the whole document from the current state and overwrites the file, remembering
        /// the path first even if writing then fails. It returns true on success, and failures
        /// surface as exceptions rather than as false.
        /// </summary>
        public bool SaveToFile(string filename) {
            this.filename = filename;
            XmlDocument xmlDocument = new XmlDocument();
            XmlDeclaration docNode = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDocument.AppendChild(docNode);

            XmlElement root = xmlDocument.CreateElement("Symbols");
            xmlDocument.AppendChild(root);
            // Stored as the enum's integer, e.g. eRoman is written as 2.
            root.AppendChild(xmlDocument.CreateElement("NoteSymbol")).InnerText = ((int)noteSymbol).ToString();
            // Symbols are numbered from 1 in list order; LoadFromFile stops at the first missing
            // number, so the numbering must stay contiguous.
            int symbol = 1;
            XmlNode customNoteSymbols = root.AppendChild(xmlDocument.CreateElement("NoteSymbols"));

            foreach (CustomNote cn in customNotes) {
                // Element names come from the eNote names, e.g. C, giving each note its own
                // element under NoteSymbols.
                customNoteSymbols.AppendChild(xmlDocument.CreateElement(cn.Note.ToString())).InnerText = cn.Text;
            }
            foreach (ChordSymbol cs in chordSymbols) {
                XmlNode chordRoot = root.AppendChild(xmlDocument.CreateElement("Symbol" + symbol.ToString()));
                SaveChordSymbol(cs, xmlDocument, chordRoot);

                // Written for any non-null list, so an empty list produces an empty Suffixes
                // element, which loads back as an empty list rather than null.
                if (cs.Suffixes != null) {
                    XmlElement suffixRoot = xmlDocument.CreateElement("Suffixes");
                    chordRoot.AppendChild(suffixRoot);
                    int suffix = 1;
                    foreach (ChordSymbol csf in cs.Suffixes) {
                        XmlNode suffixChordRoot = suffixRoot.AppendChild(xmlDocument.CreateElement("Suffix" + suffix.ToString()));
                        SaveChordSymbol(csf, xmlDocument, suffixChordRoot);
                        ++suffix;
                    }
                }

                // Written for any non-null list, including an empty one; on load a missing
                // Semitones element leaves the symbol with its initial empty list.
                if (cs.Semitones != null) {
                    XmlElement semitoneRoot = xmlDocument.CreateElement("Semitones");
                    chordRoot.AppendChild(semitoneRoot);
                    int semitoneCount = 1;
                    foreach (ChordSemiton semiton in cs.Semitones) {
                        XmlNode semitoneSingleRoot = semitoneRoot.AppendChild(xmlDocument.CreateElement("Semitone" + semitoneCount.ToString()));
                        semitoneSingleRoot.AppendChild(xmlDocument.CreateElement("Value")).InnerText = semiton.Value.ToString();
                        semitoneSingleRoot.AppendChild(xmlDocument.CreateElement("Vital")).InnerText = semiton.Vital.ToString();
                        semitoneSingleRoot.AppendChild(xmlDocument.CreateElement("OnlyOnce")).InnerText = semiton.OnlyOnce.ToString();
                        semitoneCount++;
                    }
                }
                ++symbol;
            }
            using (MemoryStream ms = new MemoryStream()) {
                try {
                    byte[] saveBuf = null;
                    xmlDocument.Save(ms);
                    saveBuf = ms.ToArray();
                    // The serialized XML bytes go through SecureLib.EncHelper.Encrypt_fast and
                    // only its output reaches the file; LoadFromFile applies the matching
                    // Decrypt_fast before parsing.
                    byte[] enc = SecureLib.EncHelper.Encrypt_fast(saveBuf);
                    // FileMode.Create truncates an existing file, so its previous content is
                    // replaced in full.
                    using (FileStream f = new FileStream(filename, FileMode.Create, FileAccess.Write)) {
                        f.Write(enc, 0, enc.Length);
                    }
                    return true;
                }
                finally {
                    ms.Close();
                }
            }
        }

        /// <summary>
        /// Attempts to load the packed data.
        /// </summary>
        public bool LoadFromFile(string filename) {
            // Remembers the path before opening, so a later Save writes here even if this load
            // throws.
            this.filename = filename;
            XmlDocument xmlDocument = new XmlDocument();

            FileStream fileStream = null;
            // A missing file and a missing directory both come out as FileNotFoundException.
            try {
                fileStream = new FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            }
            catch (FileNotFoundException) {
                throw new FileNotFoundException();
            }
            catch (DirectoryNotFoundException) {
                throw new FileNotFoundException();
            }
            catch (UnauthorizedAccessException) {
                throw new UnauthorizedAccessException();
            }
            catch (Exception e) {
                throw e;
            }

            MemoryStream dms = null;

            // The whole file is read into one buffer sized from the stream length.
            byte[] buf = new byte[fileStream.Length];

            try {
                fileStream.Read(buf, 0, (int)fileStream.Length);

                // The buffer goes through Decrypt_fast and the result is parsed as XML; an XML
                // parse error becomes a CorruptedFileException wrapping it, any other failure in
                // this block becomes an UnsupportedFileException, and the file is closed in every
                // case.
                dms = new MemoryStream(SecureLib.DecHelper.Decrypt_fast(buf));
                xmlDocument.Load(dms);
            }
            catch (XmlException xe) {
                throw new Song.Exceptions.CorruptedFileException(xe);
            }
            catch (Exception) {
                throw new Song.Exceptions.UnsupportedFileException();
            }
            finally {
                fileStream.Close();
            }
            // Existing symbols are dropped only after the file has parsed, so a load that throws
            // above leaves the previous symbols, note style and note texts in place.
            chordSymbols.Clear();
            XmlNode node = null;
            int symbol = 1;
            XmlNode rootNode = xmlDocument.SelectSingleNode("Symbols");
            XmlNode symbolNode = rootNode.SelectSingleNode("NoteSymbol");
            if (symbolNode != null) {
                // Casts the stored integer back to the enum; a number outside its members is kept
                // as it is.
                noteSymbol = (eNoteSymbol)int.Parse(symbolNode.InnerText);
            }

            // Resetting to the defaults first means any note whose element is missing keeps its
            // default text.
            InitializeCustomNoteSymbols();
            symbolNode = rootNode.SelectSingleNode("NoteSymbols");
            if (symbolNode != null) {
                // Reads the notes in list order and stops at the first missing element, so later
                // notes keep their defaults; e.g. if only C and D are stored, E through B stay "3"
                // to "7".
                foreach (CustomNote cn in customNotes) {
                    XmlNode ret = symbolNode.SelectSingleNode(cn.Note.ToString());
                    if (ret == null) {
                        break;
                    }
                    cn.Text = ret.InnerText;
                }
            }
            // Probes Symbol1, Symbol2 and so on until a number is missing; elements after a gap
            // are ignored.
            while (true) {
                XmlNode currentNode = rootNode.SelectSingleNode("Symbol" + symbol.ToString());
                if (currentNode == null) {
                    break;
                }
                ChordSymbol cs = new ChordSymbol();
                LoadChordSymbol(cs, xmlDocument, currentNode);

                XmlNode suffixNode = currentNode.SelectSingleNode("Suffixes");
                if (suffixNode != null) {
                    // Any Suffixes element, even an empty one, gives the symbol a non-null list,
                    // which marks it as suffixed for RestoreDefaults and HasDefaults.
                    cs.Suffixes = new List<ChordSymbol>();
                    int suffix = 1;
                    while (true) {
                        XmlNode sufChordRoot = suffixNode.SelectSingleNode("Suffix" + suffix.ToString());
                        if (sufChordRoot == null) {
                            break;
                        }
                        ChordSymbol sufCS = new ChordSymbol();
                        LoadChordSymbol(sufCS, xmlDocument, sufChordRoot);
                        cs.Suffixes.Add(sufCS);
                        ++suffix;
                    }
                }
                // Semitones are appended to the list created by the ChordSymbol constructor; a
                // missing Value, Vital or OnlyOnce element leaves that field at 0 or false.
                node = currentNode.SelectSingleNode("Semitones");
                if (node != null) {
                    int semiton = 1;
                    while (true) {
                        XmlNode semitonSingleRoot = node.SelectSingleNode("Semitone" + semiton.ToString());
                        if (semitonSingleRoot == null) {
                            break;
                        }
                        ChordSemiton chordSemiton = new ChordSemiton();
                        symbolNode = semitonSingleRoot.SelectSingleNode("Value");
                        if (symbolNode != null) {
                            chordSemiton.Value = int.Parse(symbolNode.InnerText);
                        }
                        symbolNode = semitonSingleRoot.SelectSingleNode("Vital");
                        if (symbolNode != null) {
                            chordSemiton.Vital = bool.Parse(symbolNode.InnerText);
                        }
                        symbolNode = semitonSingleRoot.SelectSingleNode("OnlyOnce");
                        if (symbolNode != null) {
                            chordSemiton.OnlyOnce = bool.Parse(symbolNode.InnerText);
                        }
                        cs.Semitones.Add(chordSemiton);
                        semiton++;
                    }
                }
                chordSymbols.Add(cs);
                ++symbol;
            }
            return true;
        }

        /// <summary>
        /// For every suffix of every suffixed symbol, copies the four user drawing fields from the
        /// top-level symbol whose ID matches the suffix ID. If no top-level symbol has that ID,
        /// Find returns null and the copy throws a NullReferenceException.
        /// </summary>
        public void UpdateSuffixes() {
            foreach (ChordSymbol cs in chordSymbols) {
                if (cs.Suffixes != null) {
                    foreach (ChordSymbol suf in cs.Suffixes) {
                        ChordSymbol cso = chordSymbols.Find((f) => { return f.ID == suf.ID; });
                        suf.UserDrawSymbol = cso.UserDrawSymbol;
                        suf.UserBracket = cso.UserBracket;
                        suf.UserDrawVertical = cso.UserDrawVertical;
                        suf.UserDrawPosition = cso.UserDrawPosition;
                    }
                }
            }
        }

        public void RestoreDefaults() {
            foreach (ChordSymbol cs in chordSymbols) {
                if (cs.Suffixes == null) {
                    cs.UserDrawSymbol = cs.DrawSymbol;
                    cs.UserBracket = cs.Bracket;
                    cs.UserDrawVertical = cs.DrawVertical;
                    cs.UserDrawPosition = cs.DrawPosition;

                    if (cs.ID == "maj") {
                        cs.UserDrawSymbol = "@maj";
                    }
                }
            }
            noteSymbol = eNoteSymbol.eBasic;
            UpdateSuffixes();
            InitializeCustomNoteSymbols ();
        }

        /// <summary>
        /// Groups the displayable symbols by ComplexityCategory, with groups in the order their
        /// category is first met and symbols in list order rather than by OrderForUI. Symbols with
        /// OrderForUI 0 are left out, and so are suffixed symbols when the flag is set. E.g.
        /// categories A, B, A in that order give two groups: the first and third symbols, then the
        /// second.
        /// </summary>
        public List<List<ChordSymbol>> GetAllSymbolsForUI(bool excludeSymbolsWithSuffixes) {
            List<List<ChordSymbol>> retList = new List<List<ChordSymbol>>();

            foreach (ChordSymbol cs in chordSymbols) {
                if (cs.OrderForUI == 0) {
                    continue;
                }
                if (excludeSymbolsWithSuffixes && cs.Suffixes != null) {
                    continue;
                }
                List<ChordSymbol> cat = retList.Find((f) => { return f.Count > 0 && f[0].ComplexityCategory == cs.ComplexityCategory; });
                if (cat == null) {
                    cat = new List<ChordSymbol>();
                    retList.Add(cat);
                }
                cat.Add(cs);
            }
            return retList;
        }

        /// <summary>
        /// Returns the first top-level symbol with this ID, or null; suffix lists are not searched.
        /// </summary>
        public ChordSymbol GetSymbol(string symbol) {
            return chordSymbols.Find((f) => { return f.ID == symbol; });
        }

        /// <summary>
        /// Top-level symbols in file order; suffix symbols exist only inside each symbol's Suffixes
        /// list.
        /// </summary>
        private List<ChordSymbol> chordSymbols = new List<ChordSymbol>();
        /// <summary>
        /// Empty until InitializeCustomNoteSymbols runs, which happens only in LoadFromFile and
        /// RestoreDefaults.
        /// </summary>
        List<CustomNote> customNotes = new List<CustomNote>();
        string filename = "";

        /// <summary>
        /// True when every symbol without suffixes has user drawing fields equal to its defaults
        /// and the note style is eBasic; the custom note texts are not compared.
        /// </summary>
        public bool HasDefaults() {
            bool hasDefaults = true;
            foreach (ChordSymbol cs in chordSymbols) {
                if (cs.Suffixes == null) {
                    // Leading '@' characters are ignored, so the "@maj" assigned by
                    // RestoreDefaults counts as default when DrawSymbol is "maj"; a null
                    // UserDrawSymbol makes this throw.
                    hasDefaults = hasDefaults && cs.UserDrawSymbol.TrimStart('@') == cs.DrawSymbol;
                    hasDefaults = hasDefaults && cs.UserBracket == cs.Bracket;
                    hasDefaults = hasDefaults && cs.UserDrawVertical == cs.DrawVertical;
                    hasDefaults = hasDefaults && cs.UserDrawPosition == cs.DrawPosition;
                }
            }
            hasDefaults = hasDefaults && noteSymbol == eNoteSymbol.eBasic;
            return hasDefaults;
        }
    }
}
