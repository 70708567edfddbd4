/*
 * Renders a SongData as HTML or as plain text with the same layout. The output is an optional
 * title, an optional block of "label : value" lines, then each lyric line with its chord row, then
 * the footer. Chord positions are offsets into the whole Lyrics string. A running index tracks
 * where each line starts, so GetChordsByPosition can fetch that line's chords and each chord is
 * padded to its column. DrawChordsOverLyrics decides whether the chord row comes before or after
 * its lyric. The HTML form adds CSS classes, encodes song text, wraps everything in a pre element
 * and has a separate chord layout for right-to-left lyrics.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Song.Model;
using SongDatabase.Services;

namespace nsSongData
{
    public static class SongDataExporterEx
    {

        /// <summary>
        /// footerText is appended without encoding, so it can carry markup. Title, info and lyric
        /// text are HTML-encoded.
        /// </summary>
        public static string ExportAsHTML(this SongData songData, SymbolManager symbolManager, string footerText)
        {
            bool isRtlLyrics = songData.WritingSystem == eLyricsWritingSystem.RightToLeft;

            //check if we need css in header
            string style = "";
            // The colour becomes six hex digits: BitConverter gives "FF-80-00" for R 255, G 128, B
            // 0, and removing the dashes leaves "FF8000". TitleSize is inserted with no unit.
            if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Title))
	        {
                style += String.Format(/*color to hex*/".title_Solberio{{width:98%;text-align:center;color: #{0};font-size:{1};}}", BitConverter.ToString(new byte[]{songData.SongViewParams.TitleColor.R, songData.SongViewParams.TitleColor.G , songData.SongViewParams.TitleColor.B }).Replace("-", ""), songData.SongViewParams.TitleSize.ToString());
	        }
            // The Title flag is one of the triggers, so showing only the title still emits the
            // info class and an info span. All info lines use the Kind colour and size.
            if ((songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Composer)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Kind)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Title)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Writer)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Artist))
                )
            {
                style += String.Format(/*color to hex*/".info_Solberio{{color: #{0};font-size:{1};}}", BitConverter.ToString(new byte[]{songData.SongViewParams.KindColor.R, songData.SongViewParams.KindColor.G , songData.SongViewParams.KindColor.B }).Replace("-", ""), songData.SongViewParams.KindSize);	   
	        }
     

            // The chord class and the "trasp" class for invisible filler are added
            // unconditionally, because chord rows are always written.
            style += String.Format(/*color to hex*/".note_solberio{{color: #{0};font-weight:bold;}}", BitConverter.ToString(new byte[]{songData.SongViewParams.ChordsColor.R, songData.SongViewParams.ChordsColor.G , songData.SongViewParams.ChordsColor.B }).Replace("-", ""));
            style += ".trasp{color: transparent}";

            if (style != "")
            {
                style = "<style type='text/css'>" + style + "</style>";
            }


            string exportData = style;
            //Open Tag PRE
            int index = 0;
            exportData += String.Format("<pre{0}> ", (isRtlLyrics ? " dir='rtl'" : "")) + Environment.NewLine;
            //Title
            if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Title))
            {
                exportData += "<" + "span" + " class='title_Solberio'>" + WebUtility.HtmlEncode(songData.SongInformation.Title) + "</" + "span" + "> " + Environment.NewLine;
            }

            //Info
            if ((songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Composer)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Kind)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Title)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Writer)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Artist))
                )
            {
                exportData += Environment.NewLine;

                exportData += "<" + "span" + " class='info_Solberio'>";
                if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Artist))
                {
                    exportData += songData.SongViewParams.ArtistLang + " : " + WebUtility.HtmlEncode(songData.SongInformation.Artist) + Environment.NewLine;
                }

                if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Composer))
                {
                    exportData += songData.SongViewParams.ComposerLang + " : " + WebUtility.HtmlEncode(songData.SongInformation.Composer) + Environment.NewLine;
                }

                if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Writer))
                {
                    exportData += songData.SongViewParams.WriterLang + " : " + WebUtility.HtmlEncode(songData.SongInformation.Writer) + Environment.NewLine;
                }

                if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Kind))
                {
                    exportData += songData.SongViewParams.KindLang + " : " + WebUtility.HtmlEncode(songData.SongInformation.Kind) + Environment.NewLine;
                }

                exportData += "</" + "span" + ">";
                exportData += Environment.NewLine;
                exportData += Environment.NewLine;
            }

            //Lyrics and Chords
            string[] lines = songData.Lyrics.Split('\n');
            // Lines are split on '\n' only, so a '\r' stays inside the line and its length. This
            // keeps each line's offsets aligned with positions in Lyrics.
            for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                // When chords go under the lyrics, the lyric is written first; otherwise it
                // follows the chord row, further down.
                if (!songData.SongViewParams.DrawChordsOverLyrics)
                {
                    exportData += WebUtility.HtmlEncode(lines[lineIndex]) + Environment.NewLine;
                }

                //Row position
                int index1 = index;
                int index2 = index + lines[lineIndex].Length;

                // The +1 skips the '\n' removed by Split.
                index += lines[lineIndex].Length + 1;
                List<Chord> h = songData.GetChordsByPosition(index1, index2);
                if (!isRtlLyrics)
                {
                    // Each chord is preceded by spaces from index1 to its position, and index1
                    // then moves past the chord text. For a line starting at 10 with "Am" at 12
                    // and "G" at 13: two spaces, "Am", index1 becomes 14, a pad of -1 clamped to
                    // 0, then "G".
                    var chordsInPositionOrder = h.OrderBy(chordT => chordT.Position);
                    foreach (Chord chordT in chordsInPositionOrder)
                    {
                        //Insert Space
                        int tmpPos = chordT.Position;
                        int cout = tmpPos - index1;
                        exportData += string.Empty.PadLeft(cout < 0 ? 0 : cout, ' ');

                        string chString = chordT.ToString(symbolManager);
                        exportData += String.Format("<{0} class='note_solberio'>", "span") + WebUtility.HtmlEncode(chString) + String.Format("</{0}>", "span");
                        index1 = (int)(tmpPos + chString.Length);

                    }
                }
                else
                {
                    // Chords are processed from last to first, and each piece is inserted at the
                    // front, so the row ends in ascending position order. In a right-to-left pre
                    // element, that order places each chord over its spot.
                    StringBuilder exportDataReverced = new StringBuilder();
                    var chordsInPositionOrder = h.OrderByDescending(chordT => chordT.Position);
                    foreach (Chord chordT in chordsInPositionOrder)
                    {
                        int tmpPos = chordT.Position;
                        string chString = chordT.ToString(symbolManager);

                        //Insert Space
                        int l = (index2 - tmpPos) - chString.Length - 1;
                        exportDataReverced.Insert(0, String.Format("<{0} class='note_solberio'>", "span") + WebUtility.HtmlEncode(chString) +
                                String.Concat(Enumerable.Repeat("&nbsp;", l < 0 ? 0 : l)) +
                                String.Format("<{0} class='trasp'>o</{0}>", "span") + String.Format("</{0}>", "span"));

                        index2 = tmpPos;

                    }
                    exportData += exportDataReverced.ToString();
                }

                // Ends the chord row; a line with no chords still produces an empty row.
                exportData += Environment.NewLine;
                if (songData.SongViewParams.DrawChordsOverLyrics)
                {
                    exportData += WebUtility.HtmlEncode(lines[lineIndex]) + Environment.NewLine;
                }

            }
            //Footer
            exportData += Environment.NewLine + footerText + Environment.NewLine;

            //Close Tag PRE
            exportData += "</pre> " + Environment.NewLine;

            return exportData;
        }

        /// <summary>
        /// Produces the same layout as ExportAsHTML but with raw, unencoded text. It pads chords
        /// left to right even for right-to-left lyrics, and it begins with a blank line.
        /// </summary>
        public static string ExportAsText(this SongData songData, SymbolManager symbolManager, string footerText)
        {



            string exportData = "";
            // index follows the start offset of each line in Lyrics, as in the HTML export.
            int index = 0;
            exportData += Environment.NewLine;
            //Title
            if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Title))
            {
                exportData += songData.SongInformation.Title + Environment.NewLine;
            }

            //Info
            if ((songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Composer)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Kind)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Title)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Writer)) ||
                (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Artist))
                )
            {
                exportData += Environment.NewLine;

                if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Artist))
                {
                    exportData += songData.SongViewParams.ArtistLang + " : " + songData.SongInformation.Artist + Environment.NewLine;
                }

                if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Composer))
                {
                    exportData += songData.SongViewParams.ComposerLang + " : " + songData.SongInformation.Composer + Environment.NewLine;
                }

                if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Writer))
                {
                    exportData += songData.SongViewParams.WriterLang + " : " + songData.SongInformation.Writer + Environment.NewLine;
                }

                if (songData.SongViewParams.GetSongViewFilter(SongViewParams.eShowFilters.Kind))
                {
                    exportData += songData.SongViewParams.KindLang + " : " + songData.SongInformation.Kind + Environment.NewLine;
                }

                exportData += Environment.NewLine;
                exportData += Environment.NewLine;
            }

            //Lyrics and Chords
            string[] lines = songData.Lyrics.Split('\n');
            for (int lineIndex = 0; lineIndex < lines.Length; lineIndex++)
            {
                if (!songData.SongViewParams.DrawChordsOverLyrics)
                {
                    exportData += lines[lineIndex] + Environment.NewLine;
                }

                //Row position
                int index1 = index;
                int index2 = index + lines[lineIndex].Length;

                // The +1 accounts for the '\n' removed by Split.
                index += lines[lineIndex].Length + 1;
                List<Chord> h = songData.GetChordsByPosition(index1, index2);
                // The same padding rule as the HTML left-to-right path: overlapping chords get a
                // pad clamped to zero and are written back to back.
                var chordsInPositionOrder = h.OrderBy(chordT => chordT.Position);

                foreach (Chord chordT in chordsInPositionOrder)
                {
                    //Insert Space
                    int tmpPos = chordT.Position;
                    int cout = tmpPos - index1;
                    exportData += string.Empty.PadLeft(cout < 0 ? 0 : cout, ' ');

                    string chString = chordT.ToString(symbolManager);
                    exportData += chString;
                    index1 = (int)(tmpPos + chString.Length);

                }

                exportData += Environment.NewLine;
                if (songData.SongViewParams.DrawChordsOverLyrics)
                {
                    exportData += lines[lineIndex] + Environment.NewLine;
                }

            }

            // Blank lines separate the footer from the song and end the output.
            exportData += Environment.NewLine;

            //Footer
            exportData += footerText + Environment.NewLine;

            exportData += Environment.NewLine;

            return exportData;
        }
    }
}
