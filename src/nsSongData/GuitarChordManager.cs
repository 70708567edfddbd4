/*
 * Keeps a list of fingering variations for each chord in a Hashtable keyed by a normalized copy of
 * the chord. Every lookup and insert passes the chord through ChordKey first. The key copies only
 * note, bass and symbol, and it rewrites a Dd or Ad root through FNote.ToFlat, so extra chord
 * fields never split entries. Chords enter the table from an XML file (Load), from a per-root web
 * download (LoadFromApi), by explicit adds, or as defaults created when GetGuitarChord misses.
 * Save writes the same element names that Load reads, so a saved file reloads into the same keys
 * and variation order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Song.Model;
using Song.Services;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Net;

namespace nsSongData
{
    public class GuitarChordManager
    {

        /// <summary>
        /// Returns variation vrf. On a miss, a new BaseChord built from ch is appended, so it lands
        /// at index Count rather than vrf; for example, with two stored variations, vrf 5 creates
        /// and returns the entry at index 2.
        /// </summary>
        public BaseChord GetGuitarChord(Chord ch, int vrf)
        { 
            //Clone chord beacuse key cant be GuitarChord
            Chord chordKey = this.ChordKey(ch);
            if (guitarChords.ContainsKey(chordKey))
            {
                List<Song.Model.BaseChord> thsGch = (List<Song.Model.BaseChord>)guitarChords[chordKey];
                if (thsGch.Count > vrf)
                    return thsGch[vrf];
            }
                

            BaseChord gch = new BaseChord(ch);           
            this.AddGuitarChord(ch, gch);


            return gch;
        }

        /// <summary>
        /// Appends gch as the newest variation and creates the list on first use. Duplicates are
        /// not checked, so adding the same fingering twice stores it twice.
        /// </summary>
        public void AddGuitarChord(Chord ch, BaseChord gch)
        {
            //Clone chord beacuse key cant be GuitarChord
            Chord chordKey = this.ChordKey(ch);
            List<Song.Model.BaseChord> thsGch = null;

            if (!guitarChords.ContainsKey(chordKey))
            {
                thsGch = new List<Song.Model.BaseChord>();
                guitarChords.Add(chordKey, thsGch);
            }
            else
            {
                thsGch = (List<Song.Model.BaseChord>)guitarChords[chordKey];
            }

            thsGch.Add(gch);
        }

        /// <summary>
        /// Copies only Bass, Note and Symbol, so position and other fields of the caller's chord
        /// cannot affect hashing. Only the root is tested for Dd or Ad, and when it matches the
        /// bass is converted too; a chord whose bass alone is sharp keeps that bass.
        /// </summary>
        public Chord ChordKey(Chord ch)
        {
            Chord chRet = new Chord();
            chRet.Bass = ch.Bass;
            chRet.Note = ch.Note;
            chRet.Symbol = ch.Symbol;
            if (chRet.Note == eNote.Dd || chRet.Note == eNote.Ad)
            {
                //Convert Diese to Flat
                chRet.Note = Song.Services.FNote.ToFlat(chRet.Note);
                chRet.Bass = Song.Services.FNote.ToFlat(chRet.Bass);
            }

            return chRet;
        }

        /// <summary>
        /// Like the other lookups this one goes through ChordKey, so a Dd or Ad chord, or one
        /// placed in a song, finds its stored entry. Returns false when the chord has no entry or
        /// index is not below the variation count.
        /// </summary>
        public bool SetGuitarChord(Song.Model.Chord ch, int index, BaseChord gch)
        {
            Chord chordKey = this.ChordKey(ch);
            if (guitarChords.ContainsKey(chordKey))
            {
                List<Song.Model.BaseChord> list = (List<Song.Model.BaseChord>)guitarChords[chordKey];
                // Replaces an existing slot in place and never appends, so the variation count
                // stays unchanged.
                if (list.Count > index)
                {
                    list[index] = gch;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the stored count, or 0 when there is no entry; for a count n, indexes 0 to n-1
        /// are valid for GetGuitarChord.
        /// </summary>
        public int GetVariationNumber(Chord ch)
        {
            // Get Variation number of this chord 
            Chord chn = ChordKey(ch);
            if (!guitarChords.ContainsKey(chn))
            {
                return 0;
            }

            return ((List<Song.Model.BaseChord>)guitarChords[chn]).Count;
        }

        /// <summary>
        /// Returns the index of the first stored variation that equals ch viewed as a BaseChord. A
        /// match at index 0, a missing match and a missing entry all return 0.
        /// </summary>
        public int GetVariation(Chord ch)
        {
            // Get Variation of this chord 
            Chord chwv = ChordKey(ch);
            if (guitarChords.ContainsKey(chwv))
            {
                int i = 0;
                foreach (BaseChord ch_ in ((List<Song.Model.BaseChord>)guitarChords[chwv]))
                {
                    if (ch_ == (BaseChord)ch)
                    {
                        return i;
                    }
                    i++;
                }
            }

            return 0;
        }

        /// <summary>
        /// For each root in order, downloads XML from the configured URL and appends every chord it
        /// describes. Existing entries are not cleared, unlike Load. A root's position in the notes
        /// array becomes its eNote value by cast, so index i is stored as (eNote)i. "%23" is the
        /// URL-encoded '#'.
        /// </summary>
        public void LoadFromApi()
        {

            WebClient wc = new WebClient();
            string[] notes = { "C", "C%23", "D", "D%23", "E", "F", "F%23", "G", "G%23", "A", "A%23", "B" };
            int noteNumber = 0;
            foreach (string note in notes)
            {
                string uri = Solberio.Properties.Settings.Default.ChordApi_url + "?request=chords&chord=" + note + "&type=xml";
                string resStream;
                // A failed download skips that root; noteNumber still moves on to the next root.
                try
                {
                    resStream = wc.DownloadString(uri);

                }
                catch
                {
                    noteNumber++;
                    continue;
                }

                // DTDs are ignored and the resolver is null, so parsing fetches no external
                // entities.
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Ignore;
                readerSettings.XmlResolver = null;
                XPathDocument doc = new XPathDocument(XmlReader.Create(new StringReader(resStream), readerSettings));

                XPathNavigator nav = doc.CreateNavigator();
                // The walk goes three levels deep: top-level nodes, the chord elements under them,
                // and each chord's field elements.
                nav.MoveToRoot();
                nav.MoveToFirstChild();
                do
                {
                    if (nav.HasChildren)
                    {
                        nav.MoveToFirstChild();
                        do
                        {
                            if (nav.HasChildren)
                            {
                                nav.MoveToFirstChild();
                                // The bass is set equal to the root, so downloaded chords never
                                // carry a separate bass note.
                                Chord ch = new Chord() { Note = (eNote)noteNumber, Bass = (eNote)noteNumber };
                                GuitarChord gch = new GuitarChord();
                                do
                                {
                                    // The modf value "major" leaves Symbol unchanged, "minor"
                                    // becomes "m", and any other value is stored as given. For the
                                    // string frets, "x" (a muted string) becomes -1; other text
                                    // goes through Convert.ToInt32, which throws if it is not
                                    // numeric.
                                    if (nav.Name == "modf" && nav.Value != "major")
                                    {
                                        ch.Symbol = nav.Value == "minor" ? "m" : nav.Value;                                        
                                    }
                                    else if (nav.Name == "e2")
                                        gch.GuitarStrings[GuitarString.e2] = gch.GuitarStrings[GuitarString.e2] = nav.Value == "x" ? -1 : Convert.ToInt32(nav.Value);
                                    else if (nav.Name == "b")
                                        gch.GuitarStrings[GuitarString.b] = nav.Value == "x" ? -1 : Convert.ToInt32(nav.Value);
                                    else if (nav.Name == "g")
                                        gch.GuitarStrings[GuitarString.g] = nav.Value == "x" ? -1 : Convert.ToInt32(nav.Value);
                                    else if (nav.Name == "d")
                                        gch.GuitarStrings[GuitarString.d] = nav.Value == "x" ? -1 : Convert.ToInt32(nav.Value);
                                    else if (nav.Name == "a")
                                        gch.GuitarStrings[GuitarString.a] = nav.Value == "x" ? -1 : Convert.ToInt32(nav.Value);
                                    else if (nav.Name == "e")
                                        gch.GuitarStrings[GuitarString.e] = nav.Value == "x" ? -1 : Convert.ToInt32(nav.Value);


                                } while (nav.MoveToNext());

                                //Calculate position

                                //find maxposition (post)
                                int maxi = 0;
                                // 500 starts above any real fret, so the first played string sets
                                // the minimum.
                                int mini = 500;
                                // Muted strings (-1) are skipped; an open string (0) counts, which
                                // makes the minimum 0.
                                foreach (GuitarString gs in Enum.GetValues(typeof(GuitarString)))
                                {
                                    if (gch.GuitarStrings[gs] >= 0)
                                    {
                                        maxi = Math.Max(gch.GuitarStrings[gs], maxi);
                                        mini = Math.Min(gch.GuitarStrings[gs], mini);
                                    }
                                }
                                // When the highest fret is above 5, the shape is moved to start at
                                // the lowest fret. For example, frets 5,7,7,6,5,x give position 5
                                // and frets 1,3,3,2,1,x.
                                if (maxi > 5)
                                {
                                    gch.GuitarPosition = mini;
                                    foreach (GuitarString gs in Enum.GetValues(typeof(GuitarString)))
                                    {
                                        gch.GuitarStrings[gs] = gch.GuitarStrings[gs] == -1 ? gch.GuitarStrings[gs] : gch.GuitarStrings[gs] - gch.GuitarPosition + 1;
                                    }
                                }
    
                                
                                //find minposition (post)
                                foreach (GuitarString gs in Enum.GetValues(typeof(GuitarString)))
                                {
                                    // mini is not reset, so this pass can only lower it; after a
                                    // shift the lowest played fret is 1, so mini becomes 1.
                                    if (gch.GuitarStrings[gs] >= 0)
                                    {
                                        mini = Math.Min(gch.GuitarStrings[gs], mini);
                                    }
                                }

                                //check for barre
                                int countBarre = 0;
                                // Counts the strings at the lowest fret. Two or more mark a barre;
                                // with two open strings, that includes a barre at 0.
                                foreach (GuitarString gs in Enum.GetValues(typeof(GuitarString)))
                                {
                                    if (gch.GuitarStrings[gs] == mini)
                                    {
                                        countBarre++;
                                    }
                                }
                                if (countBarre >= 2)
                                {
                                    bool first = true;
                                    // The first matching string in GuitarString enum order goes to
                                    // slot 0. Slot 1 is overwritten on each later match, so it
                                    // ends as the last matching string.
                                    foreach (GuitarString gs in Enum.GetValues(typeof(GuitarString)))
                                    {
                                        if (gch.GuitarStrings[gs] == mini)
                                        {
                                            gch.MpareGuitarPosition = mini;
                                            if (first)
                                            {
                                                gch.MpareGuitarString[0] = gs;
                                                first = false;
                                            }
                                            else
                                            {
                                                gch.MpareGuitarString[1] = gs;
                                            }
                                        }
                                    }

                                }
                                // Stored after any variations already held for the same key,
                                // including ones from earlier downloads.
                                this.AddGuitarChord(ch, gch);
                                nav.MoveToParent();
                            }
                            
                        } while (nav.MoveToNext());

                    }
                                       
                } while (nav.MoveToNext());

                // Advances the root after a parsed download, matching the increment in the failure
                // path, so later roots keep their enum values.
                noteNumber++;
            }
            wc.Dispose();
        }

        /// <summary>
        /// A missing file returns early and leaves the current entries. Otherwise every entry is
        /// cleared first, so the file replaces memory. A parse error partway through throws and
        /// leaves only the chords read so far.
        /// </summary>
        public void Load(string path)
        {
            if (!File.Exists(path))
            {
                return ;
            }

            guitarChords.Clear();

            XPathDocument doc = new XPathDocument(path);

            XPathNavigator nav = doc.CreateNavigator();
            nav.MoveToRoot();
            nav.MoveToFirstChild();
            do
            {
                if (nav.HasChildren)
                {
                    nav.MoveToFirstChild();
                    do
                    {
                        if (nav.HasChildren)
                        {
                            nav.MoveToFirstChild();
                            // Fields missing from an element keep the defaults of new Chord and
                            // BaseChord. Field order does not matter, and unknown element names
                            // are ignored.
                            Chord chx = new Chord();
                            BaseChord gchx = new BaseChord();
                            do
                            {
                                // note, bass and the barre fields must be enum member names, as
                                // Save writes them with ToString.
                                if (nav.Name == "note")
                                    chx.Note = (eNote)Enum.Parse(typeof(eNote), nav.Value);
                                else if (nav.Name == "bass")
                                    chx.Bass = (eNote)Enum.Parse(typeof(eNote), nav.Value);
                                else if (nav.Name == "symbol")
                                    chx.Symbol = nav.Value;
                                else if (nav.Name == "e2")
                                    gchx.GuitarStrings[GuitarString.e2] = Convert.ToInt32(nav.Value);
                                else if (nav.Name == "b")
                                    gchx.GuitarStrings[GuitarString.b] = Convert.ToInt32(nav.Value);
                                else if (nav.Name == "g")
                                    gchx.GuitarStrings[GuitarString.g] = Convert.ToInt32(nav.Value);
                                else if (nav.Name == "d")
                                    gchx.GuitarStrings[GuitarString.d] = Convert.ToInt32(nav.Value);
                                else if (nav.Name == "a")
                                    gchx.GuitarStrings[GuitarString.a] = Convert.ToInt32(nav.Value);
                                else if (nav.Name == "e")
                                    gchx.GuitarStrings[GuitarString.e] = Convert.ToInt32(nav.Value);
                                else if (nav.Name == "position")
                                    gchx.GuitarPosition = Convert.ToInt32(nav.Value);
                                else if (nav.Name == "barre_position")
                                    gchx.MpareGuitarPosition = Convert.ToInt32(nav.Value);
                                else if (nav.Name == "barre_note1")
                                    gchx.MpareGuitarString[0] = (GuitarString)Enum.Parse(typeof(GuitarString), nav.Value);
                                else if (nav.Name == "barre_note2")
                                    gchx.MpareGuitarString[1] = (GuitarString)Enum.Parse(typeof(GuitarString), nav.Value);



                            } while (nav.MoveToNext());
                            // Chords are added in file order, so the variation indexes follow the
                            // order in which Save wrote them.
                            this.AddGuitarChord(chx, gchx);
                            nav.MoveToParent();
                        }
                    } while (nav.MoveToNext());

                }
            } while (nav.MoveToNext());


        }

        /// <summary>
        /// Keys come out in Hashtable enumeration order and variations in list order. Because keys
        /// are ChordKey output, a Dd or Ad root is written in its converted form.
        /// </summary>
        public void Save(string path)
        {
            XmlDocument gChordsXml = new XmlDocument();
            XmlDeclaration xmlDeclaration = gChordsXml.CreateXmlDeclaration("1.0", "UTF-8", null);
            gChordsXml.AppendChild(xmlDeclaration);
            XmlElement gChord_Root = gChordsXml.CreateElement("guitar_chords");
            gChordsXml.AppendChild(gChord_Root);

            IDictionaryEnumerator csD = guitarChords.GetEnumerator();
            while (csD.MoveNext())
            {
                foreach (BaseChord gch in (List<Song.Model.BaseChord>)csD.Value)
                {
                    this.WriteGuitarChordToXml(gChordsXml, gChord_Root, (Chord)csD.Key, gch);
                }
            }


            gChordsXml.Save(path);
        }

        private void WriteGuitarChordToXml(XmlDocument xmlDocument, XmlElement root, Chord ch, BaseChord gch)
        {

            // These element names must match the ones Load compares against, or the values will
            // not be read back.
            XmlNode cur = root.AppendChild(xmlDocument.CreateElement("guitar_chord"));

            cur.AppendChild(xmlDocument.CreateElement("note")).InnerText = ch.Note.ToString();
            cur.AppendChild(xmlDocument.CreateElement("bass")).InnerText = ch.Bass.ToString();
            cur.AppendChild(xmlDocument.CreateElement("symbol")).InnerText = ch.Symbol.ToString();
            cur.AppendChild(xmlDocument.CreateElement("e2")).InnerText = gch.GuitarStrings[GuitarString.e2].ToString();
            cur.AppendChild(xmlDocument.CreateElement("b")).InnerText = gch.GuitarStrings[GuitarString.b].ToString();
            cur.AppendChild(xmlDocument.CreateElement("g")).InnerText = gch.GuitarStrings[GuitarString.g].ToString();
            cur.AppendChild(xmlDocument.CreateElement("d")).InnerText = gch.GuitarStrings[GuitarString.d].ToString();
            cur.AppendChild(xmlDocument.CreateElement("a")).InnerText = gch.GuitarStrings[GuitarString.a].ToString();
            cur.AppendChild(xmlDocument.CreateElement("e")).InnerText = gch.GuitarStrings[GuitarString.e].ToString();
            cur.AppendChild(xmlDocument.CreateElement("position")).InnerText = gch.GuitarPosition.ToString();
            cur.AppendChild(xmlDocument.CreateElement("barre_position")).InnerText = gch.MpareGuitarPosition.ToString();
            cur.AppendChild(xmlDocument.CreateElement("barre_note1")).InnerText = gch.MpareGuitarString[0].ToString();
            cur.AppendChild(xmlDocument.CreateElement("barre_note2")).InnerText = gch.MpareGuitarString[1].ToString();
        }

        /// <summary>
        /// Keys are Chord copies from ChordKey, and values are List&lt;BaseChord&gt; in variation
        /// order. Because the Hashtable is untyped, each read casts the value, and matching keys
        /// depends on Chord's Equals and GetHashCode.
        /// </summary>
        private Hashtable guitarChords = new Hashtable();
    }
}
