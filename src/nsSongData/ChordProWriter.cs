/*
 * Exports one song as ChordPro text: a title directive, a subtitle directive holding the artist, a
 * blank line and two '#' comment lines, then a blank line and the lyrics with each chord spliced
 * in as [name] at its character position. Write opens the file and calls the three writers in that
 * order. Any exception becomes a false return, and GetErrorMsg then gives its message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Song.Model;

namespace nsSongData
{
    public class ChordProWriter
    {
        /// <summary>
        /// A success does not clear errorMsg, so read GetErrorMsg only after a false return.
        /// </summary>
        public bool Write(String path, SongData songData, SymbolManager symbolManager)
        {
            try
            {
                using (StreamWriter sr = new StreamWriter(path))
                {
                    WriteSongInfo(sr, songData);
                    WriteSolberioComments(sr);
                    WriteLyricsAndChords(sr, songData, symbolManager);
                }
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                return false;
            }

            return true;
        }

        private void WriteSongInfo(StreamWriter sr, SongData songData)
        {
            String title = "{t:" + songData.SongInformation.Title + "}";
            sr.WriteLine(title);

            String artist = "{st:" + songData.SongInformation.Artist + "}";
            sr.WriteLine(artist);
        }

        private void WriteSolberioComments(StreamWriter sr)
        {
            sr.WriteLine("");
            sr.WriteLine("#This file has been created from Solberio software.");
            sr.WriteLine("#Visit www.songapp.example for more information.");
        }

        private void WriteLyricsAndChords(StreamWriter sr, SongData songData, SymbolManager symbolManager)
        {
            sr.WriteLine("");

            String lyrics = songData.Lyrics;

            // Chord positions index the original lyrics, so each insert moves later positions by
            // the length of the text already inserted; this holds when chords arrive in ascending
            // Position order. Example: "Hello world" with C at 0 and G at 6 gives "[C]Hello world"
            // and a shift of 3, so G goes in at 9: "[C]Hello [G]world".
            int shiftedIndex = 0;

            Chord[] chordsInOrder = songData.GetChordsInOrder();
            foreach (Chord chord in chordsInOrder)
            {
                String chordStr = "[" + chord.ToString(symbolManager) + "]";

                int insertIndex = chord.Position + shiftedIndex;
                // A negative position or one past the end is skipped and adds nothing to the
                // shift; a position equal to the length appends the chord after the last
                // character.
                if (insertIndex >= 0 && insertIndex <= lyrics.Length)
                {
                    lyrics = lyrics.Insert(chord.Position + shiftedIndex, chordStr);
                    shiftedIndex += chordStr.Length;
                }
            }

            // Write rather than WriteLine, so the file ends exactly where the lyrics end.
            sr.Write(lyrics);
        }

        private void WriteSongId(StreamWriter sr, SongData songData)
        {
            //Write Solberio Song Id
            sr.WriteLine("");
            sr.WriteLine("#Solberio Song Id = " + songData.ID.ToString());
        }

        private String errorMsg = "";
        public String GetErrorMsg()
        {
            return errorMsg;
        }
    }
}
