/*
 * Copies every song from an old-format database file into a SongDatabaseX. The old file is loaded
 * through SongDatabase.LoadSafe. Then for each Song row a new song is created, its lyrics are set,
 * the Accord and MultiSymbol rows matching the old ID are added, and it is saved. Progress goes to
 * the static progressHandler before the loop and after each row. A failure on one song is counted
 * rather than thrown and is summed up in message.
 */
using System;
using System.Linq;
using Song.Model;
using System.Data;

namespace nsSongData
{
    public static class ConversionTool
    {
        public delegate void ProgressChangedEvent(int current, int max);
        /// <summary>
        /// Static, so handlers registered through OnProgressChanged stay attached across every
        /// Convert call until removed.
        /// </summary>
        public static ProgressChangedEvent progressHandler = null;

        //The following functions provide a way to register/unregsiter to the event.
        public static event ProgressChangedEvent OnProgressChanged
        {
            add
            {
                ConversionTool.progressHandler += value;
            }
            remove
            {
                ConversionTool.progressHandler -= value;
            }
        }

        private static void FireEvent(int current, int max)
        {
            if (ConversionTool.progressHandler != null)
                ConversionTool.progressHandler(current, max);
        }

        /// <summary>
        /// Returns false, with error from LoadSafe, only when the old file cannot be loaded. Once
        /// loading succeeds it returns true even if every song failed, and message carries the
        /// counts. The old SongDatabase gets a null SettingsManager; only FilePath and LoadSafe are
        /// used on it here.
        /// </summary>
        public static bool Convert(String databaseOLD, String songFolder, global::SongDatabase.Services.SongViewParams songViewParams, global::SongDatabase.Services.SongDatabaseX songDB, out String error, out String message)
        {
            message = "";
            SongDatabase sdOLD = new SongDatabase(null);
            sdOLD.FilePath = databaseOLD;
            if (!sdOLD.LoadSafe(out error))
                return false;

            int succNo = 0;
            int failNo = 0;

            // The first report is (0, total), before any song is handled.
            FireEvent(0, sdOLD.dsSongDB.Tables["Song"].Rows.Count);

            foreach (DataRow dr in sdOLD.dsSongDB.Tables["Song"].Rows)
            {
                try
                {
                    // Fields are read with ToString, so a DBNull value becomes an empty string
                    // rather than an error.
                    songDB.CreateSong(dr["Title"].ToString(), dr["Artist"].ToString(), dr["Author"].ToString(), dr["Composer"].ToString(), dr["Kind"].ToString());
                    SongData song = songDB.GetCurrentSong();
                    song.Lyrics = dr["Lyrics"].ToString();

                    // Child rows are matched on the old song's ID, not on the new song's.
                    DataRow[] chords = sdOLD.dsSongDB.Tables["Accord"].Select("SongID = " + dr["ID"].ToString());
                    foreach (DataRow dChord in chords)
                    {
                        // Note and Bass are parsed as eNote values and Position is unboxed
                        // straight to int. A row with an unparsable note or a null position
                        // throws, and the whole song counts as failed.
                        Chord chord = new Chord() { IsTemporary = false, Bass = (eNote)System.Enum.Parse(typeof(eNote), dChord["Bass"].ToString()), Note = (eNote)System.Enum.Parse(typeof(eNote), dChord["Note"].ToString()), Position = (int)dChord["Position"], Symbol = dChord["Symbol"].ToString() };
                        song.AddChord(chord, false);
                    }

                    DataRow[] multiSymbols = sdOLD.dsSongDB.Tables["MultiSymbol"].Select("SongID = " + dr["ID"].ToString());
                    foreach (DataRow dMultiSymbol in multiSymbols)
                        song.AddMultiSymbol((int)dMultiSymbol["Value"], (int)dMultiSymbol["StartLine"], (int)dMultiSymbol["EndLine"]);

                    // A Save that returns false counts as a failure, just like an exception.
                    if (song.Save())
                        succNo++;
                    else
                        failNo++;
                }
                catch (Exception)
                {
                    failNo++;
                }
                // Reported after every row whether or not it succeeded, so the last report is
                // (total, total); with 10 songs the handler sees (0,10), (1,10) and so on up to
                // (10,10).
                FireEvent(succNo + failNo, sdOLD.dsSongDB.Tables["Song"].Rows.Count);
            }

            songDB.SaveAll();

            // Example: 8 converted and 2 failed gives "8 songs have been converted." then a
            // newline and "2 songs have not been converted."; with no failures the second sentence
            // is left out.
            message = String.Format("{0} songs have been converted.{1}", succNo, failNo > 0 ? String.Format("\n{0} songs have not been converted.", failNo) : "");
            return true;
        }
    }
}
