/*
 * Holds one song's lyrics, chord placements, multi-line symbols, guitar chords, metadata and view
 * settings, and converts them to an encrypted XML file and back. Chords are anchored by character
 * offset into the lyrics string, and multisymbols by line index into the lyrics split on '\n'.
 * AddChord and ChangeChord keep at most one chord per offset, and AddMultiSymbol rejects ranges
 * that clash with stored ones. Edits raise notices through static events shared by every instance;
 * a per-instance flag silences them during CopyFrom, and SongInformation's own notices are
 * forwarded through the same channel. Undo and redo go through a SongUndoRedo helper, and two
 * dirty flags let SavePolitely decide whether to prompt before ToBytes and Save(path) overwrite
 * the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Xml;
using SecureLib;
using Song.Exceptions;
using Song.Services;
using SongDatabase.Services;

namespace Song.Model
{
    /// <summary>
    /// Exposed to COM. The chord, multisymbol, guitar chord and transposition fields below are
    /// public, but only the methods of this class raise change notices and enforce the placement
    /// rules.
    /// </summary>
    [ComVisible(true)]
    public class SongData : ICloneable
    {
        #region Properties

        /// <summary>
        /// Code
        /// </summary>
        public Guid ID
        {
            get { return iD; }
            // Setting the ID raises no change notice; Load and CopyFrom are the other writers.
            set { iD = value; }
        }

        /// <summary>
        /// Each notifying setter here calls FireSongInfoChange with a code naming the changed part;
        /// the notice is dropped while SuppressFireEvents is set.
        /// </summary>
        public eLyricsWritingSystem WritingSystem
        {
            get { return writingSystem; }
            set
            {
                writingSystem = value;
                FireSongInfoChange(this, eSongInfoChange.InfoWritingSystem);
            }
        }


        /// <summary>
        /// Save, SavePolitely and LoadSongViewParams use this as the file location; Load(path)
        /// assigns the backing field directly, so loading raises no SongFilePath notice.
        /// </summary>
        public string SongFilePath
        {
            get { return songFilePath; }
            set
            {
                songFilePath = value;
                FireSongInfoChange(this, eSongInfoChange.SongFilePath);
            }
        }
        /// <summary>
        /// Song Main Information.
        /// </summary>
        public SongInformation SongInformation
        {
            // Created once in the constructor and never replaced; CopyFrom copies values into it,
            // so references held elsewhere stay valid.
            get { return this.songInformation; }
        }

        /// <summary>
        /// Song Lyrics (Text)
        /// </summary>
        public string Lyrics
        {
            // Lines are separated by '\n' and may keep a trailing '\r'. Chord positions are
            // character offsets into this string and multisymbol lines are indices into its '\n'
            // split, so replacing the text does not move them.
            get { return lyrics; }
            set
            {
                lyrics = value;
                FireSongInfoChange(this, eSongInfoChange.InfoLyrics);
            }
        }


        /// <summary>
        /// Get an array copy of Chords List
        /// So this Chords cannot be directly modified. Only specific methods,like AddChord
        /// </summary>
        public Chord[] Chords
        {
            // ToArray copies the list, so adding or removing entries in the returned array leaves
            // the song untouched, but the Chord objects are the stored ones and edits to them
            // reach the song, which Transport relies on.
            get { return this.chords.ToArray(); }
        }


        public List<MultiSymbol> MultiSymbols
        {
            // Returns the live list, so callers can change it without any notice being raised.
            get { return multiSymbols; }
        }

        public List<GuitarChord> GuitarChords
        {
            // Returns the live list; changes made through it raise no notice, unlike
            // AddGuitarChordItem.
            get { return guitarChords; }
        }

        /// <summary>
        /// Transport and Load write the backing field directly, so only this setter raises
        /// InfoTrasposition.
        /// </summary>
        public int Transposition
        {
            get { return transposition; }
            set
            {
                transposition = value;
                FireSongInfoChange(this, eSongInfoChange.InfoTrasposition);
            }
        }
        public SongViewParams SongViewParams
        {
            get { return songViewParams; }
            set { songViewParams = value;
                // The same instance is handed to songInformation so both read identical view
                // settings; unlike the constructor, the setter does not clone the value, so the
                // caller's object becomes shared.
                songInformation.SongViewParams = value;
            }
        }

        /// <summary>
        /// Sheet Tags
        /// </summary>
        public SheetTagManager SheetTagManager
        {
            // No notice is raised; CopyFrom replaces the manager with a clone and Load fills it
            // from the document.
            get { return sheetTagManager; }
            set { sheetTagManager = value; }
        }

        /// <summary>
        /// Raised by SetDirty. Undo takes a snapshot first when it is set, and SavePolitely prompts
        /// when it or IsFileDirty is set.
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Set by TakeSnap once the undo history holds more than one snapshot; cleared by a
        /// successful Save(path) or Load(path) and copied by CopyFrom.
        /// </summary>
        public bool IsFileDirty { get; set; }

        #endregion

        #region Events


        /// <summary>
        /// Static: handlers receive saves from every SongData instance and tell them apart by the
        /// songData argument.
        /// </summary>
        public static event SongSavedEvent OnSongSaved
        {
            add { SongSavedHandler += value; }
            remove { SongSavedHandler -= value; }
        }

        /// <summary>
        /// Listeners are called only when the undo/redo availability pair differs from the last one
        /// sent for that song; see FireCheckCanUndoRedo.
        /// </summary>
        public static event CheckCanUndoRedo OnCheckCanUndoRedo {
            add { CheckCanUndoRedoHandler += value; }
            remove { CheckCanUndoRedoHandler -= value; }
        }
        #endregion

        /// <summary>
        /// The given view parameters are cloned so the song does not share them with the caller,
        /// songInformation is built on that clone, and its change notices are forwarded as this
        /// song's notices. The path and XmlDocument constructors chain here before loading.
        /// </summary>
        public SongData(SongViewParams songViewParams)
        {
            // Clear undo-redo
            this.IsDirty = false;
            this.IsFileDirty = false;

            // The undo helper exists before any data is loaded, so every constructor path has one.
            sUndoRedo = new SongUndoRedo(this);
            this.songViewParams = (SongViewParams)songViewParams.Clone();
            songInformation = new SongInformation(this.songViewParams);
            songInformation.OnSongInfoChanged += songInformation_OnSongInfoChanged;
        }

        /// <summary>
        /// Runs after the base constructor has subscribed to songInformation, so any change notices
        /// SongInformation raises for these assignments are already forwarded.
        /// </summary>
        public SongData(SongViewParams songViewParams, string title, string artist, string writer, string composer,
            string kind) : this(songViewParams)
        {
            SongInformation.Title = title;
            SongInformation.Artist = artist;
            SongInformation.Writer = writer;
            SongInformation.Composer = composer;
            SongInformation.Kind = kind;
        }

        /// <summary>
        /// Load reports failures by throwing (FileNotFoundException, UnauthorizedAccessException,
        /// CorruptedFileException, UnsupportedFileException); the error text it returns is not
        /// kept.
        /// </summary>
        public SongData(string path) : this(new SongViewParams())
        {
            string error = "";
            this.Load(path, out error);
        }

        /// <summary>
        /// The chord and multisymbol lists are new and empty here, so Load(XmlDocument) can append
        /// without clearing first.
        /// </summary>
        public SongData(XmlDocument xmlDocument) : this(new SongViewParams())
        {
            this.Load(xmlDocument);
        }

        public bool HasChords()
        {
            return (chords != null && chords.Count > 0);
        }



        public bool HasMultisymbols()
        {
            return (multiSymbols != null && multiSymbols.Count > 0);
        }

        /// <summary>
        /// Only raises the flag; no snapshot and no notice. The next Undo sees it and takes a
        /// snapshot before stepping back.
        /// </summary>
        public void SetDirty()
        {
            this.IsDirty = true;
        }

        /// <summary>
        /// Returns the first chord whose Position equals the offset exactly, or null. While
        /// AddChord and ChangeChord are the only writers, at most one chord can match.
        /// </summary>
        public Chord GetChordFromPosition(int Position)
        {
            return chords.Find(delegate (Chord f) { return (f.Position == Position); });
        }

        internal bool IsEmpty
        {
            get
            {
                // True only when metadata, lyrics, chords, multisymbols and guitar chords are all
                // empty; sheet tags and view parameters are not consulted.
                return SongInformation.IsEmpty() &&
                    Lyrics == "" &&
                    chords.Count == 0 &&
                    multiSymbols.Count == 0 &&
                    guitarChords.Count == 0;
            }
        }

        #region ICloneable Members

        public object Clone()
        {
            // The constructor clones this song's view params, then CopyFrom replaces them with a
            // second clone. The copy keeps the same ID but starts with its own empty undo history.
            SongData temp = new SongData(this.songViewParams);
            temp.CopyFrom(this);
            return (temp);
        }

        internal void CopyFrom(SongData songData)
        {
            // Silences notices during the copy, including those SongInformation forwards and the
            // WritingSystem setter, so listeners never see a half-copied song. The flag is set
            // false at the end whatever its earlier value.
            SuppressFireEvents = true;

            this.ID = songData.ID;
            this.songInformation.CopyFrom(songData.SongInformation);
            this.lyrics = songData.Lyrics;
            this.transposition = songData.Transposition;
            this.WritingSystem = songData.WritingSystem;
            this.IsDirty = songData.IsDirty;
            this.IsFileDirty = songData.IsFileDirty;
            // The lists are cleared and refilled with clones so the two songs never share Chord,
            // MultiSymbol or GuitarChord objects.
            this.chords.Clear();
            this.multiSymbols.Clear();
            this.guitarChords.Clear();
            foreach (Chord chord in songData.chords)
            {
                this.chords.Add((Chord)chord.Clone());
            }
            foreach (MultiSymbol mSymbol in songData.multiSymbols)
            {
                this.multiSymbols.Add((MultiSymbol)mSymbol.Clone());
            }

            foreach (GuitarChord item in songData.guitarChords)
            {
                this.guitarChords.Add((GuitarChord)item.Clone());
            }

            this.songViewParams = (SongViewParams)songData.songViewParams.Clone();
            this.sheetTagManager = songData.sheetTagManager.Clone();
            // Re-links songInformation to the fresh view params so it does not keep the instance
            // that was just replaced.
            this.songInformation.SongViewParams = this.songViewParams;

            SuppressFireEvents = false;
        }

        #endregion

        public void UpdateSongInfo(string title, string artist, string author, string composer, string kind)
        {
            songInformation.UpdateSongInfo(title, artist, author, composer, kind);
        }

        /// <summary>
        /// Shifts the song key by step. Each chord's Transposition is set to the new song-wide
        /// value, not to its own value plus step, and the field is written directly, so no notice
        /// is raised. Example: with transposition 2 and step 3, every chord and the song get
        /// LimitTransposition(5).
        /// </summary>
        public void Transport(int step)
        {
            // Chords is an array copy, but it holds the stored Chord objects, so this assignment
            // changes the song.
            foreach (Chord ch in Chords)
            {
                ch.Transposition = FNote.LimitTransposition(transposition + step);
            }

            transposition = FNote.LimitTransposition(transposition + step);
        }

        #region MultiSymbols methods

        public bool AddMultiSymbol(int value, int startLine, int endLine)
        {
            // Adds only when CanInsertMultiSymbol accepts the range; otherwise it returns false
            // and raises nothing.
            if (CanInsertMultiSymbol(startLine, endLine))
            {
                multiSymbols.Add(new MultiSymbol(startLine, endLine, value));
                FireSongInfoChange(this, eSongInfoChange.InfoMultiSymbols);
                return true;
            }

            return false;
        }

        public bool CanInsertMultiSymbol(int startLine, int endLine)
        {
            // startLine must index a non-empty entry of the lyrics split on '\n'; endLine is used
            // only in the overlap test below.
            string[] arrLine;
            arrLine = Lyrics.Split(new[] { '\n' });

            if ((startLine < 0) || (startLine >= arrLine.Length) ||
                (arrLine[startLine] == ""))
                return false;

            // Check if there are no multisymbols in this area already
            foreach (MultiSymbol mSymbol in multiSymbols)
            {
                // Rejects when the new start equals a stored start, falls after a stored start and
                // up to its end, or when the new range starts earlier and reaches a stored start.
                // Example: with 3–5 stored, 4–7 and 1–3 fail while 6–8 passes.
                if (startLine == mSymbol.StartLine ||
                    (startLine > mSymbol.StartLine && startLine <= mSymbol.EndLine) ||
                    (startLine < mSymbol.StartLine && endLine >= mSymbol.StartLine))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same checks as CanMoveMultiSymbol's insert counterpart, but the symbol being
        /// moved is skipped in the overlap test so it cannot block itself, and an unchanged range
        /// returns false because nothing would move.
        /// </summary>
        public bool CanMoveMultiSymbol(MultiSymbol mSymbol, int startLine, int endLine)
        {
            string[] arrLine;
            arrLine = Lyrics.Split(new[] { '\n' });

            if ((startLine < 0) || (startLine >= arrLine.Length) ||
                (arrLine[startLine] == ""))
                return false;

            // Check if there are no multisymbols in this area already
            foreach (MultiSymbol mSymbolTemp in multiSymbols)
            {
                if ((mSymbol == mSymbolTemp) && (mSymbolTemp.StartLine == startLine) &&
                        (mSymbolTemp.EndLine == endLine))
                    return false;

                if (mSymbol != mSymbolTemp)
                {
                    if (startLine == mSymbolTemp.StartLine ||
                        (startLine > mSymbolTemp.StartLine && startLine <= mSymbolTemp.EndLine) ||
                        (startLine < mSymbolTemp.StartLine && endLine >= mSymbolTemp.StartLine))
                        return false;
                }
            }

            return true;
        }

        public void DeleteMultiSymbol(MultiSymbol ms)
        {
            // List.Remove drops the first entry equal to ms; the notice fires even when nothing
            // was removed.
            multiSymbols.Remove(ms);
            FireSongInfoChange(this, eSongInfoChange.InfoMultiSymbols);
        }
        
        #endregion

        #region Chords methods

        public void AddChord(Chord ch, bool addToSameLyrics)
        {
            // Stores a clone so the caller's chord stays independent. An exact duplicate (same
            // note, bass, position and symbol) is ignored without a notice; otherwise any chord
            // already at that offset is replaced, keeping one chord per offset.
            Chord chord = (Chord)ch.Clone();
            Chord adTemp = chords.Find(delegate (Chord tt)
            {
                return (tt.Note == chord.Note && tt.Bass == chord.Bass && tt.Position == chord.Position && tt.Symbol == chord.Symbol);
            });

            if (adTemp == null)
            {
                Chord chordPos = GetChordFromPosition(chord.Position);

                if (chordPos != null)
                    chords.Remove(chordPos);

                chords.Add(chord);

                // With addToSameLyrics the new chord is also copied onto later lyric lines whose
                // text matches its own line.
                if (addToSameLyrics)
                    AddChordToSameLyrics(chord);

                FireSongInfoChange(this, eSongInfoChange.InfoChords);
            }
        }


        public void DeleteChord(Chord selectedChord)
        {
            // List.Remove drops the first entry equal to selectedChord; the notice fires even if
            // nothing was removed.
            chords.Remove(selectedChord);
            FireSongInfoChange(this, eSongInfoChange.InfoChords);
        }

        public void ClearAllChords()
        {
            // Clears chords only; multisymbols and guitar chords stay.
            chords.Clear();
            FireSongInfoChange(this, eSongInfoChange.InfoChords);
        }

        /// <summary>
        /// Change the rhythmic chord.
        /// </summary>
        /// <param name="chord">Chord to be changed</param>
        /// <param name="note">New note</param>
        /// <param name="bass">New bass</param>
        /// <param name="symbol">New symbol</param>
        /// <param name="position">New position of the lyrics that the chord is linked to.</param>
        /// <param name="transposition">New transposition - applies only to that respective chord</param>
        /// <param name="addToSameLyrics">Add the chord change to the other lyrics along the whole song data.</param>
        public void ChangeChord(Chord chord, eNote note, eNote bass, string symbol, int position, int transposition, bool addToSameLyrics)
        {
            // Mutates the chord in place, so it must be an instance held in the song's list for
            // the change to show; Chords and GetChordFromPosition return such instances.
            chord.Note = note;
            chord.Bass = bass;
            chord.Symbol = symbol;
            chord.Transposition = transposition;

            // When moving, any chord at the target offset is removed first so positions stay
            // unique. The condition ensures the chord found there is never the one being moved.
            if (chord.Position != position)
            {
                Chord chordPos = GetChordFromPosition(position);
                if (chordPos != null)
                    chords.Remove(chordPos);

                chord.Position = position;
            }

            if (addToSameLyrics)
                AddChordToSameLyrics(chord);

            FireSongInfoChange(this, eSongInfoChange.InfoChords);
        }

        private void AddChordToSameLyrics(Chord ch)
        {
            if (Lyrics == "")
                return;

            // Clone the chord object, so that we don't modify the original chord data.
            ch = (Chord)ch.Clone();

            string[] arrLine;
            arrLine = Lyrics.Split(new[] { '\n' });
            int actLetter = 0;
            string line = "";
            int actMatchingPoint = 0;
            int k = 1;

            foreach (string sTemp in arrLine)
            {
                // Offsets count each line's characters plus one for the '\n' that Split removed,
                // so a trailing '\r' counts as part of its line.
                int newActLetter = actLetter + sTemp.Length;

                // The inclusive end lets a chord on the line break belong to this line. If no line
                // matches, k ends past the last line, and the second loop adds nothing.
                if (ch.Position >= actLetter && ch.Position <= newActLetter)
                {
                    line = sTemp;
                    actMatchingPoint = ch.Position - actLetter;
                    break;
                }

                actLetter = newActLetter + 1;
                k++;
            }
            int j = 1;
            actLetter = 0;
            eNote Note = ch.Note;
            eNote Bass = ch.Bass;
            string Symbol = ch.Symbol;

            foreach (string sTemp in arrLine)
            {
                int newActLetter = actLetter + sTemp.Length;

                // j > k limits copies to lines after the chord's own line; earlier repeats are
                // left alone.
                if (j > k && sTemp.Replace("\r", "") == line.Replace("\r", "") )
                {
                    ch.Position = actLetter + actMatchingPoint;
                    if (GetChordFromPosition(ch.Position) == null)
                    {
                        // AddChord clones again, so ch can be reused for the next match; passing
                        // false keeps AddChord from calling back into this method.
                        AddChord(ch, false);
                    }
                }
                actLetter = newActLetter + 1;
                j++;
            }


            ch.Note = Note;
            ch.Bass = Bass;
            ch.Symbol = Symbol;

            FireSongInfoChange(this, eSongInfoChange.InfoChords);
        }

        public void AddGuitarChordItem(GuitarChord guitarChord)
        {
            // Stores the given object itself, unlike AddChord, which stores a clone.
            guitarChords.Add(guitarChord);
            FireSongInfoChange(this, eSongInfoChange.InfoGuitarChord);
        }

        /// <summary>
        /// Get chords between certain positions.
        /// </summary>
        public List<Chord> GetChordsByPosition(int startingPos, int endingPos)
        {
            // Both ends are inclusive; the result holds the stored Chord objects in list order.
            List<Chord> lstChord = new List<Chord>();

            foreach (Chord chord in chords)
            {
                if (chord.Position >= startingPos &&
                     chord.Position <= endingPos)
                     lstChord.Add(chord);
            }

            return lstChord;
        }

        public Chord[] GetChordsInOrder()
        {
           // OrderBy is stable, so chords at equal positions keep their insertion order.
           return chords.OrderBy(x=>x.Position).ToList().ToArray();
        }
        #endregion

        #region Undo-Redo

        public void TakeSnap()
        {
            if (sUndoRedo == null)
                return;

            // Records a snapshot, then reports undo and redo availability, which
            // FireCheckCanUndoRedo passes on only when it differs from the last pair sent.
            sUndoRedo.TakeSnap();
            if (sUndoRedo.Count > 1)
                IsFileDirty = true;
            FireCheckCanUndoRedo(this, CanUndo(), CanRedo());
        }

        public void Undo()
        {
            // Pending edits are recorded first so they are in the history before stepping back.
            if (IsDirty)
                TakeSnap();

            sUndoRedo.Undo();
            FireCheckCanUndoRedo(this, CanUndo(), CanRedo());
            FireSongInfoChange(this, eSongInfoChange.SongUndoRedo);
        }

        public void Redo()
        {
            // Unlike Undo, no snapshot is taken first.
            sUndoRedo.Redo();
            FireCheckCanUndoRedo(this, CanUndo(), CanRedo());
            FireSongInfoChange(this, eSongInfoChange.SongUndoRedo);
        }

        public bool CanUndo()
        {
            return (sUndoRedo.CanUndo());
        }

        public bool CanRedo()
        {
            return (sUndoRedo.CanRedo());
        }

        #endregion

        #region LoadSave

        /// <summary>
        /// Save changes, asking to the user first about his save preference.
        /// Basically: "Do you want to save changes made to this song?. Yes/No/Cancel"
        /// </summary>
        /// <returns>Returns the result of saving when the user chose "Yes"; otherwise true. "Cancel" sets e.Cancel.</returns>
        public bool SavePolitely(SaveSongChanges saveChangesDialog, string Text, string Caption, CancelEventArgs e, out string error)
        {
            error = "";

            if (this.IsDirty || this.IsFileDirty)
            {
                // Reached only when one of the dirty flags is set; a clean song returns true
                // without asking.
                ConfirmationResult result = saveChangesDialog(Text, Caption);
                if (result == ConfirmationResult.Yes)
                {
                    // Saves through the private Save(path), so the title check in the public
                    // Save() does not apply here.
                    return (Save(songFilePath));
                }
                else if (result != ConfirmationResult.No)
                {
                    // Any answer other than Yes or No counts as cancel; the method still returns
                    // true, so callers must read e.Cancel.
                    e.Cancel = true;
                }
            }
            return true;

        }



        public bool Save()
        {
            // Requires a non-empty title, otherwise SongTitleException, and a songFilePath already
            // set; with the default empty path the FileStream constructor throws.
            if (string.IsNullOrEmpty(this.SongInformation.Title))
                throw (new SongTitleException());
            else
                return (Save(songFilePath));
        }

        private string NewLine()
        {
            // Marker that replaces each "\r\n" in the Lyrics element; Load turns it back into
            // "\r\n". A lone '\n' is stored as it is.
            return "***NewLine()***";
        }

        public byte[] ToBytes()
        {
            // Builds the song XML: metadata, lyrics and transposition, then chords and
            // multisymbols as numbered children, then view params and sheet tags. The UTF-8 bytes
            // are passed through EncHelper.Encrypt and returned; nothing is written to disk here.
            XmlDocument xmlDocument = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmlDocument.AppendChild(xmldecl);

            XmlElement xRoot = xmlDocument.CreateElement("Song");
            xmlDocument.AppendChild(xRoot);

            XmlNode xSong = null;

            xSong = xRoot.AppendChild(xmlDocument.CreateElement("ID"));
            xSong.InnerText = this.ID.ToString();

            xSong = xRoot.AppendChild(xmlDocument.CreateElement("Title"));
            xSong.InnerText = this.SongInformation.Title;

            xSong = xRoot.AppendChild(xmlDocument.CreateElement("Artist"));
            xSong.InnerText = this.SongInformation.Artist;

            xSong = xRoot.AppendChild(xmlDocument.CreateElement("Writer"));
            xSong.InnerText = this.SongInformation.Writer;

            xSong = xRoot.AppendChild(xmlDocument.CreateElement("Composer"));
            xSong.InnerText = this.SongInformation.Composer;

            xSong = xRoot.AppendChild(xmlDocument.CreateElement("Kind"));
            xSong.InnerText = this.SongInformation.Kind;

            xSong = xRoot.AppendChild(xmlDocument.CreateElement("Lyrics"));
            xSong.InnerText = this.Lyrics.Replace("\r\n", NewLine());

            xSong = xRoot.AppendChild(xmlDocument.CreateElement("Transposition"));
            xSong.InnerText = this.transposition.ToString();

            xSong = xRoot.AppendChild(xmlDocument.CreateElement("WritingSystem"));
            // Enum values are stored as integers, except ChordDisplayType, which is stored by
            // name; Load reads each back the same way.
            xSong.InnerText = ((int)this.writingSystem).ToString();

            XmlNode xChords;
            xChords = xRoot.AppendChild(xmlDocument.CreateElement("Chords"));

            int i = 1;
            foreach (Chord chord in chords)
            {
                // Element names carry a running index (Chord1, Chord2, …); Load ignores the names
                // and reads the children in order.
                XmlNode xChord1 =
                    xChords.AppendChild(xmlDocument.CreateElement("Chord" + i.ToString()));
                XmlNode xNode;
                xNode = xChord1.AppendChild(
                    xmlDocument.CreateElement("Note"));
                xNode.InnerText = ((int)chord.Note).ToString();

                xNode = xChord1.AppendChild(
                    xmlDocument.CreateElement("Bass"));
                xNode.InnerText = ((int)chord.Bass).ToString();

                xNode = xChord1.AppendChild(
                    xmlDocument.CreateElement("Symbol"));
                xNode.InnerText = chord.Symbol;

                xNode = xChord1.AppendChild(
                    xmlDocument.CreateElement("Position"));
                xNode.InnerText = chord.Position.ToString();

                xNode = xChord1.AppendChild(
                    xmlDocument.CreateElement("Transposition"));
                xNode.InnerText = chord.Transposition.ToString();

                xNode = xChord1.AppendChild(xmlDocument.CreateElement("ChordDisplayType"));
                xNode.InnerText = (chord.ChordDisplayType.ToString());
                // Only guitar-type chords carry this block: one String_<name> element per
                // GuitarStrings entry, the two MpareGuitarString entries, and both positions.
                if (chord.ChordDisplayType == eChordDisplayType.GuitarChord)
                {
                    XmlNode xNode2 = xChord1.AppendChild(xmlDocument.CreateElement("GuitarData"));
                    foreach (KeyValuePair<GuitarString, int> guitarString in chord.GuitarStrings)
                    {
                        XmlNode node = xNode2.AppendChild(
                            xmlDocument.CreateElement("String_" + guitarString.Key.ToString()));
                        node.InnerText = guitarString.Value.ToString();
                    }
                    xNode2.AppendChild(xmlDocument.CreateElement("MpareString0")).InnerText =
                        chord.MpareGuitarString[0].ToString();
                    xNode2.AppendChild(xmlDocument.CreateElement("MpareString1")).InnerText =
                        chord.MpareGuitarString[1].ToString();
                    xNode2.AppendChild(xmlDocument.CreateElement("MparePosition")).InnerText =
                        chord.MpareGuitarPosition.ToString();
                    xNode2.AppendChild(xmlDocument.CreateElement("Position")).InnerText =
                        chord.GuitarPosition.ToString();

                }

                i++;
            }

            xChords = xRoot.AppendChild(xmlDocument.CreateElement("MultiSymbols"));
            i = 1;
            foreach (MultiSymbol mSymbol in multiSymbols)
            {
                XmlNode xMultiSymbol1 = xChords.AppendChild(xmlDocument.CreateElement("MultiSymbol" + i.ToString()));
                XmlNode xNode;
                
                xNode = xMultiSymbol1.AppendChild(
                    xmlDocument.CreateElement("StartLine"));
                xNode.InnerText = mSymbol.StartLine.ToString();

                xNode = xMultiSymbol1.AppendChild(
                    xmlDocument.CreateElement("EndLine"));
                xNode.InnerText = mSymbol.EndLine.ToString();

                xNode = xMultiSymbol1.AppendChild(
                    xmlDocument.CreateElement("Value"));
                xNode.InnerText = mSymbol.Value.ToString();

                i++;
            }

            // View params write themselves into the document, and sheet tags attach under the Song
            // element.
            songViewParams.WriteXml(xmlDocument);
            this.sheetTagManager.Save(xmlDocument, xRoot);

            byte[] mbytes;
            using (MemoryStream @ms = new MemoryStream())
            {
                xmlDocument.Save(@ms);
                mbytes = @ms.ToArray();
            }

            return EncHelper.Encrypt(mbytes);

        }

        private bool Save(string path)
        {
            FileStream fileStream = null;
            // The bytes are produced before the file is opened, so a failure in ToBytes leaves the
            // existing file untouched; FileMode.Create then creates or overwrites the file.
            byte[] mbytes = ToBytes();

            try
            {
                fileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
                fileStream.Write(mbytes, 0, mbytes.Length);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }

            // Reached only after a complete write: the file state is marked clean and SongSaved is
            // raised with Redraw true.
            this.IsFileDirty = false;
            FireSongSaved(this, true);

            return true;
        }

        public void LoadSongViewParams()
        {
            // Rereads only the view parameters from the file at songFilePath, leaving lyrics,
            // chords and metadata alone. Any failure to open, read, decrypt or parse returns
            // quietly and keeps the current parameters.
            XmlDocument xmlDocument = new XmlDocument();
            FileStream fileStream;
            try
            {
                fileStream = new FileStream(songFilePath, FileMode.Open, FileAccess.Read);
            }
            catch
            {
                return;
            }
            MemoryStream ms = null;
            byte[] mbytes = new byte[fileStream.Length];
            try
            {
                fileStream.Read(mbytes, 0, (int)fileStream.Length);
                ms = new MemoryStream(DecHelper.Decrypt(mbytes));
                xmlDocument.Load(ms);
            }
            catch
            {
                return;
            }
            finally
            {
                // Runs on both the success path and the early return, so the stream is closed
                // either way.
                fileStream.Close();
                fileStream.Dispose();
            }

            songViewParams.ReadXml(xmlDocument);

        }
        /// <summary>
        /// Load a song from a file.
        /// </summary>
        private bool Load(string path, out string error)
        {
            error = "";
            XmlDocument xmlDocument = new XmlDocument();
            FileStream fileStream;
            // A missing file or directory both become FileNotFoundException and access denial
            // stays UnauthorizedAccessException; once the file is open, an XmlException becomes
            // CorruptedFileException and any other read or decrypt failure
            // UnsupportedFileException.
            try
            {
                fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
            }
            catch (FileNotFoundException e)
            {
                throw new FileNotFoundException();
            }
            catch (DirectoryNotFoundException e)
            {
                throw new FileNotFoundException();
            }
            catch (UnauthorizedAccessException e)
            {
                throw new UnauthorizedAccessException();
            }
            catch (Exception e)
            {
                throw e;
            }
            MemoryStream ms = null;
            byte[] mbytes = new byte[fileStream.Length];
            try
            {
                fileStream.Read(mbytes, 0, (int)fileStream.Length);
                ms = new MemoryStream(DecHelper.Decrypt(mbytes));
                xmlDocument.Load(ms);

            }
            catch (XmlException ex)
            {
                throw (new CorruptedFileException(ex));
            }
            catch (Exception ex)
            {
                throw (new UnsupportedFileException());
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }

            // The path is stored only after the document parsed. Chords and multisymbols are
            // cleared because Load(XmlDocument) appends to them; metadata elements present in the
            // file overwrite current values.
            songFilePath = path;

            chords.Clear();
            multiSymbols.Clear();

            Load(xmlDocument);

            // A freshly loaded file counts as saved.
            IsFileDirty = false;
            return true;
        }

        private void Load(XmlDocument xmlDocument)
        {
            // Each element is optional and a missing one keeps the current value, except
            // Song/Chords and Song/MultiSymbols: SelectSingleNode returns null for them and the
            // foreach would throw. Numeric text goes through int.Parse or Convert.ToInt32 and
            // throws when malformed.
            XmlNode node = null;

            node = xmlDocument.SelectSingleNode("Song/ID");
            if (node != null) {
                try
                {
                    // A malformed ID is replaced by a new Guid; a missing one keeps the existing
                    // ID.
                    iD = new Guid(node.InnerText);
                }
                catch { iD = Guid.NewGuid(); }
            }

            node = xmlDocument.SelectSingleNode("Song/Title");
            if (node != null)
                this.SongInformation.Title = node.InnerText;

            node = xmlDocument.SelectSingleNode("Song/Artist");
            if (node != null)
                this.SongInformation.Artist = node.InnerText;

            node = xmlDocument.SelectSingleNode("Song/Writer");
            if (node != null)
                this.SongInformation.Writer = node.InnerText;

            node = xmlDocument.SelectSingleNode("Song/Composer");
            if (node != null)
                this.SongInformation.Composer = node.InnerText;

            node = xmlDocument.SelectSingleNode("Song/Kind");
            if (node != null)
                this.SongInformation.Kind = node.InnerText;

            node = xmlDocument.SelectSingleNode("Song/Lyrics");
            if (node != null)
                lyrics = node.InnerText.Replace(NewLine(), "\r\n");

            node = xmlDocument.SelectSingleNode("Song/Transposition");
            if (node != null)
                transposition = int.Parse(node.InnerText);

            node = xmlDocument.SelectSingleNode("Song/WritingSystem");
            if (node != null)
                writingSystem = (eLyricsWritingSystem)Convert.ToInt32(node.InnerText);

            // Children are read in document order whatever their element names.
            foreach (XmlNode chordNode in xmlDocument.SelectSingleNode("Song/Chords").ChildNodes)
            {
                Chord ch = new Chord();
                node = chordNode.SelectSingleNode("Note");
                if (node != null)
                    ch.Note = (eNote)Convert.ToInt32(node.InnerText);

                node = chordNode.SelectSingleNode("Bass");
                if (node != null)
                    ch.Bass = (eNote)Convert.ToInt32(node.InnerText);

                node = chordNode.SelectSingleNode("Symbol");
                if (node != null)
                    ch.Symbol = node.InnerText;

                node = chordNode.SelectSingleNode("Position");
                if (node != null)
                    ch.Position = Convert.ToInt32(node.InnerText);

                node = chordNode.SelectSingleNode("Transposition");
                if (node != null)
                    ch.Transposition = Convert.ToInt32(node.InnerText);

                node = chordNode.SelectSingleNode("ChordDisplayType");
                if (node != null)
                    ch.ChordDisplayType = (eChordDisplayType)Enum.Parse(typeof(eChordDisplayType), node.InnerText);

                if (ch.ChordDisplayType == eChordDisplayType.GuitarChord)
                {
                    XmlNode node2 = chordNode.SelectSingleNode("GuitarData");
                    if (node2 != null)
                    {
                        // Only strings listed in the new chord's default GuitarStrings are looked
                        // up; those absent from the file are left out of the replacement
                        // dictionary.
                        Dictionary<GuitarString, int> guitarStrings = new Dictionary<GuitarString, int>();
                        foreach (KeyValuePair<GuitarString, int> guitarString in ch.GuitarStrings)
                        {
                            node = node2.SelectSingleNode("String_" + guitarString.Key.ToString());
                            if (node != null)
                                guitarStrings.Add(guitarString.Key, Convert.ToInt32(node.InnerText));
                        }
                        ch.GuitarStrings = guitarStrings;
                        node = node2.SelectSingleNode("MpareString0");
                        if (node != null)
                            ch.MpareGuitarString[0] = (GuitarString)Enum.Parse(typeof(GuitarString), node.InnerText);

                        node = node2.SelectSingleNode("MpareString1");
                        if (node != null)
                            ch.MpareGuitarString[1] = (GuitarString)Enum.Parse(typeof(GuitarString), node.InnerText);

                        node = node2.SelectSingleNode("MparePosition");
                        if (node != null)
                            ch.MpareGuitarPosition = Convert.ToInt32(node.InnerText);

                        node = node2.SelectSingleNode("Position");
                        if (node != null)
                            ch.GuitarPosition = Convert.ToInt32(node.InnerText);
                    }
                }

                chords.Add(ch);
            }

            foreach (XmlNode multiSymbolNode in xmlDocument.SelectSingleNode("Song/MultiSymbols").ChildNodes)
            {
                MultiSymbol mSymbol = new MultiSymbol();
                node = multiSymbolNode.SelectSingleNode("StartLine");
                if (node != null)
                    mSymbol.StartLine = Convert.ToInt32(node.InnerText);

                node = multiSymbolNode.SelectSingleNode("EndLine");
                if (node != null)
                    mSymbol.EndLine = Convert.ToInt32(node.InnerText);

                node = multiSymbolNode.SelectSingleNode("Value");
                if (node != null)
                    mSymbol.Value = Convert.ToInt32(node.InnerText);

                multiSymbols.Add(mSymbol);
            }

            // View params are read from the same document, and sheet tags are loaded relative to
            // the Song element.
            songViewParams.ReadXml(xmlDocument);
            var root = xmlDocument.SelectSingleNode("Song");
            sheetTagManager.Load(xmlDocument, root);
        }

        #endregion

        #region Specific app methods


        /// <summary>
        /// Exclude the chords that appears more than once. Used for preview informations.
        /// </summary>
        /// <returns>The array of chords</returns>
        public Chord[] ExcludeMultiplicityChords()
        {
            // Keeps the first chord for each combination of note, bass, symbol and transposition,
            // ignoring position, in original list order. Example: C at 0, G at 5 and C at 9 give
            // C, G.
            List<Chord> lstChord = new List<Chord>();
            foreach (Chord chord in this.chords)
            {

                if (lstChord.Find(delegate (Chord c)
                {
                    return (c.Note == chord.Note && c.Bass == chord.Bass && c.Symbol == chord.Symbol && c.Transposition == chord.Transposition);
                }) == null)
                    lstChord.Add(chord);
            }
            return (lstChord.ToArray());
        }


        /// <summary>
        /// Gets a list of chords linked to a text line that the user is about to write.
        /// </summary>
        /// <param name="iLine">Index of the lyrics line</param>
        public List<Chord> GetChordsByLine(int iLine)
        {
            // Example: lyrics "ab\ncde\nf" with iLine 1 give start 3 (two characters plus the
            // '\n') and end 6, so chords at offsets 3 to 6 inclusive, including one on the line
            // break, are returned. An index past the last line returns an empty list.
            int startingPos = 0;

            //Count current chord position
            // Array of all lines
            String[] arrLine = this.lyrics.Split(new[] { '\n' });

            // Check if has lines
            if (arrLine.Length <= iLine)
            {
                return new List<Chord>();
            }

            // Count position to search for chords
            for (int i = 0; i < iLine; i++)
            {
                // The +1 counts the '\n' that Split removed; a '\r' stays inside the line length.
                startingPos += arrLine[i].Length + 1;
            }

            // End chord count

            int endingPos =
                startingPos +
                (arrLine[iLine]).Length;

            return GetChordsByPosition(startingPos, endingPos);
        }

        #endregion


        /// <summary>
        /// Callback SavePolitely uses to ask the user: Yes saves, No continues without saving, and
        /// anything else cancels.
        /// </summary>
        public delegate SongDatabase.Services.ConfirmationResult SaveSongChanges(string text, string Caption);

        /// <summary>
        /// Public static field shared by every SongData, so it can be assigned directly as well as
        /// through OnSongInfoChanged.
        /// </summary>
        [field: NonSerialized()]
        public static SongInfoChangedEvent SongInfoChangedEventHandler;

        public delegate void SongInfoChangedEvent(SongData songData, eSongInfoChange evInfo);


        internal static void FireCheckCanUndoRedo(SongData songData, bool canUndo, bool canRedo)
        {
            // Sends only when the pair changes for that song. Both remembered values start null,
            // so the first call always goes out. Example: (true, false) is sent, a second (true,
            // false) is dropped, then (true, true) is sent and remembered.
            if (CheckCanUndoRedoHandler != null && !songData.SuppressFireEvents)
            {
                if (songData.prevCanUndo != null && songData.prevCanUndo == canUndo &&
                    songData.prevCanRedo != null && songData.prevCanRedo == canRedo)

                    return;

                songData.prevCanUndo = canUndo;
                songData.prevCanRedo = canRedo;
                CheckCanUndoRedoHandler(songData, canUndo, canRedo);
            }
        }


        internal static void FireSongSaved(SongData songData, bool Redraw)
        {
            // Skipped when no handler is attached or the song suppresses events.
            if (SongSavedHandler != null && !songData.SuppressFireEvents)
            {
                SongSavedHandler(songData, Redraw);
            }
        }

        public static event SongInfoChangedEvent OnSongInfoChanged
        {
            add { SongInfoChangedEventHandler += value; }
            remove { SongInfoChangedEventHandler -= value; }
        }

        internal static void FireSongInfoChange(SongData songData, eSongInfoChange evInfo)
        {
            // Does nothing when no handler is attached or the song suppresses events; each notice
            // that is sent is followed by a generation-0 garbage collection request.
            if (SongInfoChangedEventHandler != null && !songData.SuppressFireEvents)
            {
                SongInfoChangedEventHandler(songData, evInfo);
                GC.Collect(0);
            }
        }

        void songInformation_OnSongInfoChanged(SongData songData, eSongInfoChange evInfo)
        {
            // Re-raises SongInformation changes with this song as sender, ignoring the songData
            // argument; subscribed in the constructor.
            FireSongInfoChange(this, evInfo);
        }

        public delegate void SongSavedEvent(SongData songData, bool Redraw);

        public delegate void CheckCanUndoRedo(object sender, bool canUndo, bool canRedo);

        #region class variables
        /// <summary>
        /// Code
        /// </summary>
        private Guid iD = Guid.NewGuid();

        /// <summary>
        /// Created by the constructor with this song; CopyFrom leaves it alone, so two songs never
        /// share a history.
        /// </summary>
        private SongUndoRedo sUndoRedo;

        private eLyricsWritingSystem writingSystem;

        /// <summary>
        /// Empty until Load(path) or the SongFilePath setter assigns it.
        /// </summary>
        private string songFilePath = "";

        private SongInformation songInformation;


        /// <summary>
        /// Song text (lyrics)
        /// </summary>
        private string lyrics = "";


        /// <summary>
        /// Chords in the song
        /// </summary>
        public List<Chord> chords = new List<Chord>();


        /// <summary>
        /// MultiSymbols
        /// </summary>
        public List<MultiSymbol> multiSymbols = new List<MultiSymbol>();

        /// <summary>
        /// guitarChords
        /// </summary>
        public List<GuitarChord> guitarChords = new List<GuitarChord>();

        /// <summary>
        /// Transposition var (begins at 0)
        /// </summary>
        public int transposition = 0;

        /// <summary>
        /// Replaced by a clone in CopyFrom and filled by Load(XmlDocument).
        /// </summary>
        private SheetTagManager sheetTagManager = new SheetTagManager();

        /// <summary>
        /// A clone owned by this song, except after the SongViewParams setter assigns a caller's
        /// object.
        /// </summary>
        SongViewParams songViewParams;

        /// <summary>
        /// Per-instance; CopyFrom sets it true while it copies, and every Fire method checks it.
        /// </summary>
        private bool SuppressFireEvents;

        /// <summary>
        /// Public static; filled through OnSongSaved or by direct assignment, and shared by all
        /// songs.
        /// </summary>
        public static SongSavedEvent SongSavedHandler;

        public static CheckCanUndoRedo CheckCanUndoRedoHandler;

        /// <summary>
        /// Last availability pair sent to CheckCanUndoRedoHandler for this song; null until the
        /// first send.
        /// </summary>
        private bool? prevCanUndo;
        private bool? prevCanRedo;
        #endregion
    }
}
