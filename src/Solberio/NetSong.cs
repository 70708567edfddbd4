/*
 * Holds song search results and scrapes a tab website into a song model. GetSongsByTitle downloads
 * a search page, and ReadSongsPage turns its lines into NetSong entries of type "chords".
 * CreateSong downloads one song page and writes its lyrics and chords into the SongData given to
 * Initialize, so Initialize must come first. Chords are placed by character offset in the lyrics
 * through one shared Chord object. A failed download yields an empty string, which callers treat
 * as no result.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Solberio
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class NetSong :  ICloneable
    {
        public int rating;
        public string title = "";
        public string artist = "";
        public string type = "";
        public string link = "";

        public NetSong(NetSong netSong=null)
        {
            if (netSong != null)
            {
                this.title = netSong.title;
                this.artist = netSong.artist;
                this.rating = netSong.rating;
                this.type = netSong.type;
                this.link = netSong.link;
            }
         }

        /// <summary>
        /// Resets the entry so ReadSongsPage can reuse one instance after each result is cloned
        /// into the list.
        /// </summary>
        public void Initialize()
        {
            this.title = this.artist = this.type = this.link = "";
            this.rating = 0;
        }

        #region Interface ICloneable
        public object Clone()
        {
            return new NetSong(this);
        }
        #endregion
    }

    [System.Runtime.InteropServices.ComVisible(true)]
    public class NetSongManager
    {
        Song.Model.SongData songData;
        Song.Model.Chord curChord;

        #region Public Interface

        public List<NetSong> GetSongsByTitle(string title)
        {
            List<NetSong> netSongs = new List<NetSong>();

            // Only spaces are replaced, by '+'; other characters in the title go into the query
            // unchanged.
            string songPage = Properties.Settings.Default.TabSite_url + "search.php?value=" + title.Replace(" ", "+") + "&search_type=title";

            // The parse result is ignored, so a failed download just gives an empty list.
            ReadSongsPage(ref netSongs, songPage);

            return netSongs;
        }

        void SearchGoogleForTabs(string keyword)
        {
        }

        public void Initialize(Song.Model.SongData songData, Song.Model.Chord curChord)
        {
            this.songData = songData;
            this.curChord = curChord;

            songData.ClearAllChords();
            songData.Lyrics = "";
        }
        // tab parser
        public bool CreateSong(string link, string title, string artist)
        {
            string pageSource = HtmlSourceCode(link);

            if (pageSource == "")
                return false;

            this.songData.SongInformation.Artist = artist;
            this.songData.SongInformation.Title = title;

            // Lines ending in '\r' keep it here, and each Replace of "\r" with "\r\n" below turns
            // them back into CRLF-terminated lyric lines.
            string[] sourceLine = pageSource.Split('\n');

            string line = "";
            // preCount counts "<pre>" lines, lineNumber lets the line after a chord line be read,
            // and noLyrics counts line breaks added in a row.
            int preCount = 0;
            int lineNumber = -1;
            int noLyrics = 0;

            foreach (String lyrics in sourceLine)
            {
                lineNumber++;

                // Detection for <pre>
                if (lyrics.Contains("<pre>"))
                    preCount++;

                // Everything before the second "<pre>" line is skipped, and any later line
                // mentioning "div" ends the tab text.
                if (preCount >= 2)
                {
                    if (lyrics.Contains("div"))
                        break;

                    // A "<span>" line holds chords and its lyric is the next source line, appended
                    // here; the comparisons with line skip that lyric on the next pass.
                    if (lyrics.Contains("<span>"))
                    {
                        line = sourceLine[lineNumber + 1].Replace("\r", "\r\n");

                        if (IsLineLyrics(line))
                        {
                            noLyrics = 0;
                            this.songData.Lyrics += line;
                            // create chords					
                            int position = CreateLineChords(this.songData.Lyrics.Length - line.Length, lyrics);
                            // A chord past the end of the line text is kept inside it by padding
                            // spaces before the final "\r\n". Example: Lyrics length 50, last
                            // chord at 52, so 4 spaces go in at index 48 and Length - 2 becomes
                            // 52.
                            if (position > this.songData.Lyrics.Length - 2)
                            {
                                string spaces = "";
                                for (int i = 0; i < position - (this.songData.Lyrics.Length - 2); i++)
                                    spaces += " ";
                                this.songData.Lyrics = this.songData.Lyrics.Insert(this.songData.Lyrics.Length - 2, spaces);

                            }

                        }
                    }
                    else
                      if (IsLineLyrics(sourceLine[lineNumber]) && this.songData.Lyrics != "" && line != lyrics.Replace("\r", "\r\n"))
                    {
                        line = sourceLine[lineNumber].Replace("\r", "\r\n");
                        this.songData.Lyrics += line;
                    }
                    else
                      if (line != lyrics.Replace("\r", "\r\n") &&
                        this.songData.Lyrics != "" && noLyrics <= 1)
                    {
                        this.songData.Lyrics += "\r\n";
                        noLyrics++; // Not to many line breaks in succession
                    }

                    // line is the last lyric appended, so a lyric containing "</pre>" ends
                    // scraping and the tag is stripped below.
                    if (line.Contains("</pre>"))
                        break;
                }
            }

            // Remove tags left over
            this.songData.Lyrics = this.songData.Lyrics.Replace("</pre>", "");

            return true;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Starts at the first line containing "Artist :". An href line without "b&gt;" sets the
        /// artist, the next href line gives link and title, and a "strong" line gives the type,
        /// after which the entry is stored if it is "chords" and reset. lastArtist fills in the
        /// artist for later songs without their own artist line.
        /// </summary>
        bool ReadSongsPage(ref List<NetSong> netSongs, string page)
        {
            string pageSource = HtmlSourceCode(page);

            if (pageSource == "")
                return false;

            string[] sourceLine = pageSource.Split('\n');

            bool psc = false; // Parsing Start Container

            NetSong netSong = new NetSong();
            string lastArtist = "";

            foreach (String line in sourceLine)
            {
                // check parsing start
                if (line.Contains("Artist :"))
                    psc = true;

                if (psc)
                {
                    if (line.Contains("href"))
                    {
                        // Pop artist name
                        if (netSong.artist == "" && !line.Contains("b>"))
                        {
                            // The artist is the text after the first '>' in the third
                            // '<'-separated piece, with double quotes removed.
                            string[] artistName = line.Split('<')[2].Split('>');

                            lastArtist = netSong.artist = artistName[1].Replace("\"", "");

                        }
                        else // Pop song title & link
                              if (netSong.title == "")
                        {
                            if (netSong.artist == "")
                                netSong.artist = lastArtist;

                            string[] tokens = line.Split('<');

                            // A line with no '<' has no second piece; the scan then stops and
                            // returns true with the entries found so far.
                            try
                            {
                                string[] link = tokens[1].Split('\\');
                                netSong.link = link[0].Replace("a href=\"", "");
                            }
                            catch
                            {
                                return true;
                            }
                            netSong.link = netSong.link.Replace("\" class=\"song\">", "");

                            // Title could also contain html like characters, b triggers above :(
                            foreach (string t in tokens)
                            {
                                if (t.Contains("b>") && !t.Contains("/b>"))
                                {
                                    if (netSong.title != "")
                                        netSong.title += " ";
                                    netSong.title += t.Replace("b>", "");
                                }
                            }
                        }
                    }
                    else // Get type of tabs
                          if (netSong.title != "" && line.Contains("strong"))
                    {
                        // The type is the text between "<strong>" and "</strong>".
                        netSong.type = line.Substring(line.IndexOf("<strong>") + 8, line.IndexOf("</strong>") - line.IndexOf("<strong>") - 8);

                        // Only chord tabs are kept; a copy is stored because netSong is reset and
                        // reused for the next result.
                        if (netSong.type == "chords")
                            netSongs.Add((NetSong)netSong.Clone());

                        netSong.Initialize();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Chord lines are rejected outright; other lines count as lyrics once they have three
        /// letters. Example: "C  G" gives false, "Hello" gives true at its third letter.
        /// </summary>
        bool IsLineLyrics(string lyrics)
        {
            if (lyrics.Contains("<span>")) return false;

            int noCount = 0;

            for (int i = 0; i < lyrics.Length; i++)
            {
                if (Char.IsLetter(lyrics, i))
                    noCount++; // Disregarding chords

                if (noCount >= 3) // There will be chords < 3 letter
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Each "&lt;span&gt;chord&lt;/span&gt;" pair costs 13 characters of markup, so the HTML
        /// index minus 13 per earlier chord gives the plain-text column. Example: in
        /// "&lt;span&gt;C&lt;/span&gt;   &lt;span&gt;G&lt;/span&gt;" G's span is at 17, and 17 - 13
        /// = 4 matches "C   G". Returns 0 when there are no chords.
        /// </summary>
        int CreateLineChords(int startPos, string line)
        {
            int position = 0;
            int i = 0, noChord = 0;

            while ((i = line.IndexOf("<span>", i)) != -1)
            {
                int end = line.IndexOf("</span>", i);
                string chord = line.Substring(i + 6, end - (i + 6));

                position = i + startPos - noChord * 13;
                CreateChord(chord, position);
                i++;
                noChord++;
            }

            return position;
        }

        /// <summary>
        /// Fills the shared curChord and adds it to the song; a slash chord such as "D/F#" takes
        /// its bass from after the '/', other chords use the root as bass.
        /// </summary>
        bool CreateChord(string chord, int pos)
        {
            this.curChord.Position = pos;
            this.curChord.Note = NoteFromChord(chord);

            if (chord.Contains("/"))
            {
                this.curChord.Bass = NoteFromChord(chord.Substring(chord.IndexOf("/") + 1));
                this.curChord.Symbol = SymbolFromChord(chord.Substring(0, chord.IndexOf("/")));
            }
            else
            {
                this.curChord.Bass = this.curChord.Note;
                this.curChord.Symbol = SymbolFromChord(chord);
            }

            this.songData.AddChord(this.curChord, false);

            return true;
        }

        /// <summary>
        /// Drops the root letter and any '#' or 'b' after it; an empty rest means a major chord.
        /// Example: "F#m7" gives "m7", "Bb" gives "maj".
        /// </summary>
        string SymbolFromChord(string chord)
        {
            string symbol;

            if (chord.Length > 1 && (chord.Substring(1, 1) == "#" || chord.Substring(1, 1) == "b"))
                symbol = chord.Substring(2, chord.Length - 2);
            else
                symbol = chord.Substring(1, chord.Length - 1);

            if (symbol == "")
                return "maj";

            return symbol;
        }

        /// <summary>
        /// Two-letter sharps and flats are checked first so "C#" is not read as C; unlisted
        /// spellings such as "E#" fall through to their letter, anything else is Unknown.
        /// </summary>
        Song.Model.eNote NoteFromChord(string chord)
        {
            // Check if multiple chars like #
            if (chord.Length > 1)
            {
                if (chord.Substring(0, 2) == "C#") return Song.Model.eNote.Cd;
                if (chord.Substring(0, 2) == "Db") return Song.Model.eNote.Db;
                if (chord.Substring(0, 2) == "D#") return Song.Model.eNote.Dd;
                if (chord.Substring(0, 2) == "Eb") return Song.Model.eNote.Eb;
                if (chord.Substring(0, 2) == "F#") return Song.Model.eNote.Fd;
                if (chord.Substring(0, 2) == "Gb") return Song.Model.eNote.Gb;
                if (chord.Substring(0, 2) == "G#") return Song.Model.eNote.Gd;
                if (chord.Substring(0, 2) == "Ab") return Song.Model.eNote.Ab;
                if (chord.Substring(0, 2) == "A#") return Song.Model.eNote.Ad;
                if (chord.Substring(0, 2) == "Bb") return Song.Model.eNote.Bb;
            }
            // If not find plain note i.e. A
            if (chord.Substring(0, 1) == "C") return Song.Model.eNote.C;
            else if (chord.Substring(0, 1) == "D") return Song.Model.eNote.D;
            else if (chord.Substring(0, 1) == "E") return Song.Model.eNote.E;
            else if (chord.Substring(0, 1) == "F") return Song.Model.eNote.F;
            else if (chord.Substring(0, 1) == "G") return Song.Model.eNote.G;
            else if (chord.Substring(0, 1) == "A") return Song.Model.eNote.A;
            else if (chord.Substring(0, 1) == "B") return Song.Model.eNote.B;
            return Song.Model.eNote.Unknown;
        }

        /// <summary>
        /// Any download error is swallowed and returned as an empty string; the client is disposed
        /// on both paths.
        /// </summary>
        string HtmlSourceCode(string address)
        {
            System.Net.WebClient client = new System.Net.WebClient();

            try
            {
                return client.DownloadString(address);
            }
            catch
            {
                return "";
            }
            finally
            {
                client.Dispose();
            }
        }

        #endregion
    }
}
