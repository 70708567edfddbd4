/*
 * Reads a ChordPro-style text file line by line into a new SongData. Lines starting with # are
 * skipped, a {...} directive sets the title or artist or toggles skipping between sot and eot, and
 * every other line has its bracketed chords removed from the lyrics and added as chords at their
 * character offset in the accumulated lyrics. Chords that cannot be converted, or whose symbol the
 * SymbolManager does not know, are skipped and recorded in the error texts, while an unreadable
 * file or a misplaced ']' makes Read return null; GetErrorMsg and GetDetailErrorMsg expose the
 * messages.
 */
using Song.Model;
using Song.Services;
using Song.Services.Public;
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Security.Permissions;

namespace nsSongData {
    public class ChordProReader {
        /// <summary>
        /// Offset in the accumulated lyrics at which the line being parsed begins, advanced as
        /// lyrics are appended.
        /// </summary>
        int curChordPos;
        /// <summary>
        /// Set between {sot} and {eot}; while it is set, non-directive lines are dropped.
        /// </summary>
        bool skipLine;
        SymbolManager symbolManager;
        string errorMsg = "";
        string errorDetailMsg = "";
        readonly IConvertStringToChord stringToChord;

        public ChordProReader() {
            stringToChord = new StringToChordConverter();
        }

        public ChordProReader(IConvertStringToChord stringToChord) {
            this.stringToChord = stringToChord;
        }

        /// <summary>
        /// Returns null when a line is malformed or on any exception, whose message is kept in
        /// errorMsg.
        /// </summary>
        public SongData Read(string path, global::SongDatabase.Services.SongViewParams songViewParams, SymbolManager symbolManager) {
            SongData songData = new SongData(songViewParams);
            this.symbolManager = symbolManager;

            try {
                using (StreamReader sr = new StreamReader(path)) {
                    // These start at empty strings; the artist, writer and composer are otherwise
                    // null.
                    songData.SongInformation.Artist = "";
                    songData.SongInformation.Writer = "";
                    songData.SongInformation.Composer = "";
                    songData.SongInformation.Kind = "";

                    String line;
                    while ((line = sr.ReadLine()) != null) {
                        if (!ReadLine(line, songData)) {
                            return null;
                        }
                    }
                }
                return songData;
            }
            catch (Exception e) {
                errorMsg = e.Message;
                return null;
            }
        }

        private bool ReadLine(string line, SongData songData) {
            if (line.StartsWith("#")) {
                return true;
            }
            // Only the first {...} on a line is used and the rest of the line is dropped; this
            // check runs before skipLine, so directives inside a sot/eot block still apply.
            int l = line.IndexOf("{");
            int r = line.IndexOf("}");
            if (l != -1 && r > l) {
                string str = line.Substring(l + 1, r - l - 1);
                BracersToSongData(str, songData);
                return true;
            }
            if (skipLine) {
                return true;
            }
            if (!extractLyricsAndChords(line, songData)) {
                return false;
            }
            return true;
        }

        private bool extractLyricsAndChords(string line, SongData songData) {
            // Blank lines before any lyrics are dropped, so the lyrics do not start with empty
            // lines.
            if (line == "" && songData.Lyrics == "") {
                return true;
            }

            // Adjacent chords get four spaces between them so each has its own offset, and a
            // trailing chord gets a space after it; e.g. "[C][G]" becomes "[C]    [G] ".
            line = line.Replace("][", "]    [");
            if (line.EndsWith("]")) {
                line += " ";
            }

            int l = 0;
            int r = -1;
            // Each pass appends the text before '[' to the lyrics, converts the chord and cuts the
            // line after ']'; e.g. "la[C]la" appends "la", places C at curChordPos + 2, and leaves
            // "la" for the end of the line.
            while ((l = line.IndexOf('[')) != -1) {
                string lyrics = line.Substring(0, l);
                songData.Lyrics += lyrics;
                r = line.IndexOf(']');
                if (r <= l) {
                    errorMsg = "Bad format. Cannot import song.";
                    errorDetailMsg = "Bad format line \"" + line + "\".";
                    return false;
                }
                string chordStr = line.Substring(l + 1, r - l - 1);
                chordStr = chordStr.Trim();

                Chord chord = stringToChord.ConvertFromString(chordStr);
                if (chord.Note != eNote.Unknown && symbolManager.GetSymbol(chord.Symbol) != null) {
                    // l is relative to the remaining line and curChordPos already includes the
                    // lyrics cut off earlier, so the sum is the chord's offset within all lyrics.
                    chord.Position = curChordPos + l;
                    songData.AddChord(chord, false);
                }
                else {
                    // A failed chord does not stop the import; the detail text gains one line per
                    // unread chord.
                    errorMsg = "Import was successful but some chords\ncouldn't be converted into Solberio chords format.";
                    errorDetailMsg += "Could not read chord [" + chordStr + "]\r\n";
                }

                line = line.Substring(r + 1, line.Length - r - 1);
                curChordPos += lyrics.Length;
            }
            songData.Lyrics += line + "\r\n";
            // Counts the appended line break too, keeping offsets aligned with the Lyrics text.
            curChordPos += line.Length + "\r\n".Length;
            return true;
        }

        private void BracersToSongData(string bracersString, SongData songData) {
            // "t:" sets the title and "st:" sets the artist, each taken as written without
            // trimming; other directives are ignored.
            if (bracersString.StartsWith("t:")) {
                songData.SongInformation.Title = bracersString.Substring(2, bracersString.Length - 2);
            }
            else if (bracersString.StartsWith("st:")) {
                songData.SongInformation.Artist = bracersString.Substring(3, bracersString.Length - 3);
            }
            else if (bracersString == "sot") {
                skipLine = true;
            }
            else if (bracersString == "eot") {
                skipLine = false;
            }
        }

        public string GetErrorMsg() {
            return errorMsg;
        }

        public string GetDetailErrorMsg() {
            return errorDetailMsg;
        }
    }
}
