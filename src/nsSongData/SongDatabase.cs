/*
 * Holds a song library in a DataSet with Song, Accord and MultiSymbol tables plus a scratch
 * tmpAccord table. It is stored by binary-serializing this whole object, encrypting the bytes and
 * writing them to FilePath. Loading decrypts, deserializes through a type-restricting binder,
 * upgrades the schema and copies the DataSet in. Change checks, accepts and rejects detach
 * tmpAccord first, so its rows never count as edits. The recent-songs list and its pins are "<id>"
 * token strings kept in SettingsManager. Undo goes through a SongUndoRedoOLD snapshot stack, and
 * listeners hear of saves, imports and undo steps through two handler delegates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Song.Model;
using System.IO;
using Song.Exceptions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SongDatabase.Services;

namespace nsSongData
{
    [Serializable()]
    public class SongDatabase 
    {
        /// <summary>
        /// Row count of the Song table, one row per song.
        /// </summary>
        public int Length
        {
            get
            {
                return dsSongDB.Tables["Song"].Rows.Count;
            }
        }

        /// <summary>
        /// Schema version this code builds. A deserialized instance keeps the value it was saved
        /// with, and Encaptulate replays DBSchemaV for every version above that one up to this one.
        /// </summary>
        private int version = 1;

        public DataSet dsSongDB = new DataSet();
        /// <summary>
        /// Cap on the recent-songs list; AddLastOpenedSong evicts entries to stay within it.
        /// </summary>
        private int MaxLastOpenedSongs = 5;
        /// <summary>
        /// ID and title of the song set by OpenSongData. SaveFile reads its Value, so a song must
        /// be opened before saving.
        /// </summary>
        private KeyValuePair<int, String>? currentOpennedSong = null;
        /// <summary>
        /// Not serialized, so a deserialized copy has none. Load keeps this instance's manager
        /// because Encaptulate copies only the DataSet across.
        /// </summary>
        [NonSerialized()]
        private SettingsManager settingsManager = null;

        String filePath = "";
        public String FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// The manager may be null, as ConversionTool passes it; only OpenSongData and the
        /// recent-songs and anchor members dereference it.
        /// </summary>
        public SongDatabase(SettingsManager settingsManager)
        {
            this.settingsManager = settingsManager;
            CreateDBSchema(ref dsSongDB);
        }

        /// <summary>
        /// Rebuilds ds from scratch: it clears rows and tables, then adds the tables and the
        /// version-1 columns. ID auto-increments, so callers add Song rows with null in the first
        /// slot and read the assigned ID back.
        /// </summary>
        private static void CreateDBSchema(ref DataSet ds)
        {
            ds.Clear();
            ds.Tables.Clear();

            DataTable Song = new DataTable("Song");
            ds.Tables.Add(Song);
            Song.Columns.Add(new DataColumn("ID", typeof(Int32)));
            Song.Columns[0].AutoIncrement = true;
            Song.Columns.Add(new DataColumn("Title", typeof(String)));
            Song.Columns.Add(new DataColumn("Author", typeof(String)));
            Song.Columns.Add(new DataColumn("Composer", typeof(String)));
            Song.Columns.Add(new DataColumn("Artist", typeof(String)));
            Song.Columns.Add(new DataColumn("Kind", typeof(String)));
            Song.Columns.Add(new DataColumn("Lyrics", typeof(String)));

            DataTable Accord = new DataTable("Accord");
            ds.Tables.Add(Accord);
            Accord.Columns.Add(new DataColumn("SongID", typeof(Int32)));
            Accord.Columns.Add(new DataColumn("Note", typeof(String)));
            Accord.Columns.Add(new DataColumn("Bass", typeof(String)));
            Accord.Columns.Add(new DataColumn("Symbol", typeof(String)));
            Accord.Columns.Add(new DataColumn("Position", typeof(Int32)));
            // Rows added by AddSong carry five values, so IsTemporary stays DBNull; ExportSongs
            // treats that as false.
            Accord.Columns.Add(new DataColumn("IsTemporary", typeof(bool)));

            DataTable MultiSymbol = new DataTable("MultiSymbol");
            ds.Tables.Add(MultiSymbol);
            MultiSymbol.Columns.Add(new DataColumn("SongID", typeof(Int32)));
            MultiSymbol.Columns.Add(new DataColumn("Value", typeof(Int32)));
            MultiSymbol.Columns.Add(new DataColumn("StartLine", typeof(Int32)));
            MultiSymbol.Columns.Add(new DataColumn("EndLine", typeof(Int32)));

            // Clone copies only the Accord columns, no rows, and the copy takes no part in the
            // relation below.
            DataTable tmpAccord = Accord.Clone();
            tmpAccord.TableName = "tmpAccord";
            ds.Tables.Add(tmpAccord);

            // Adding this relation also puts a unique constraint on Song.ID and a foreign key on
            // Accord.SongID, so an Accord row must reference an existing song. MultiSymbol has no
            // such link.
            DataRelation SongAccordRel = new DataRelation("Song_Accords", Song.Columns["ID"], Accord.Columns["SongID"]);
            ds.Relations.Add(SongAccordRel);

            // A new DataSet gets the version-1 additions here, the same step Encaptulate applies
            // when it upgrades an older file.
            DBSchemaV(1, ref ds);
        }

        /// <summary>
        /// Applies the additions of exactly one schema version; any version other than 1 changes
        /// nothing.
        /// </summary>
        private static void DBSchemaV(int version, ref DataSet ds)
        {
            if (version == 1)
            {
                DBSchemaV1(ref ds);
            }
        }

        private static void DBSchemaV1(ref DataSet ds)
        {
            DataTable Song = ds.Tables["song"];

            // UserID is appended after Lyrics, so the seven-value row arrays used throughout this
            // class leave it at its default.
            Song.Columns.Add(new DataColumn("UserID", typeof(Guid)));
            Song.Columns["UserID"].DefaultValue = null;
        }

        private void InitializeObject()
        {
            // Marks every row of a freshly loaded DataSet as unchanged, so HasChanges reports only
            // edits made after loading.
            dsSongDB.AcceptChanges();
        }

        /// <summary>
        /// Values go in by column position: ID (null, filled by auto-increment), Title, Author
        /// taken from Writer, Composer, Artist, Kind, Lyrics.
        /// </summary>
        public void AddSong(SongData sd)
        {
            DataRow drSong = dsSongDB.Tables["Song"].Rows.Add(new object[] 
            {
                null,
                sd.SongInformation.Title,
                sd.SongInformation.Writer,
                sd.SongInformation.Composer,
                sd.SongInformation.Artist,
                sd.SongInformation.Kind,
                sd.Lyrics
            });

            // The generated ID links the chord and multi-symbol rows to the new song. Chord rows
            // carry five values, which leaves IsTemporary as DBNull.
            int songID = (int)drSong["ID"];
            foreach (Chord chord in sd.Chords)
            {
                dsSongDB.Tables["Accord"].Rows.Add(new object[]
                {
                    songID,
                    chord.Note.ToString(),
                    chord.Bass.ToString(),
                    chord.Symbol.ToString(),
                    chord.Position
                });
            }

            foreach (MultiSymbol multiSymbol in sd.MultiSymbols)
            {
                dsSongDB.Tables["MultiSymbol"].Rows.Add(new object[]
                {
                    songID,
                    multiSymbol.Value,
                    multiSymbol.StartLine,
                    multiSymbol.EndLine
                });
            }
        }

        /// <summary>
        /// Serializes this whole object, so FilePath, the opened song, the version and every other
        /// field not marked NonSerialized travel with the DataSet.
        /// </summary>
        private void Save(ref MemoryStream ms)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ms, this);
        }

        /// <summary>
        /// Deserializes a separate SongDatabase through SongDatabaseBinder and takes only its
        /// DataSet, once upgraded, into this instance. This instance keeps its own event handlers,
        /// settings and undo state.
        /// </summary>
        public void Load(MemoryStream ms)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new SongDatabaseBinder();
            this.Encaptulate((SongDatabase)bf.Deserialize(ms));
        }

        /// <summary>
        /// Admits only the types the database file holds: this class, its DataSet (with Version),
        /// the nullable fields, strings and primitives; any other type stops the load with a
        /// SerializationException.
        /// </summary>
        private sealed class SongDatabaseBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                // The DataSet test admits by assembly, so any type defined in the assembly that
                // holds DataSet passes, not only DataSet itself.
                if (type == null || !(type == typeof(SongDatabase) || type == typeof(KeyValuePair<int, String>) || type == typeof(KeyValuePair<int, String>?) || type == typeof(bool?)
                    || type.Assembly == typeof(DataSet).Assembly || type == typeof(Version) || type == typeof(String) || type.IsPrimitive))
                    throw new SerializationException("Unexpected type in song database: " + typeName);
                return type;
            }
        }

        /// <summary>
        /// Opens the last song. If that throws, it creates a new untitled song and saves, returning
        /// SaveFile's result and error. When opening does not throw, it returns true with an empty
        /// error.
        /// </summary>
        public bool CustomActionForSong(out String error)
        {
            error = "";

            try
            {
                OpenLastSong();
            }
            catch (System.Exception)
            {
                CreateSong();
                return SaveFile(out error);
            }

            return true;
        }

        public delegate ConfirmationResult SaveSongChanges(String text, String Caption);
        
        /// <summary>
        /// Asks through saveChangesDialog only when HasChanges is true. Yes accepts and saves,
        /// returning SaveFile's result. No rolls back and reloads the file, and any LoadFile
        /// exception escapes. Any other answer sets e.Cancel. Every path other than a failed save
        /// returns true.
        /// </summary>
        public bool SavePolitely(SaveSongChanges saveChangesDialog, String Text, String Caption, System.ComponentModel.CancelEventArgs e, out String error)
        {
            error = "";
            if (HasChanges())
            {
                ConfirmationResult confRes = saveChangesDialog(Text, Caption);
                if (confRes == ConfirmationResult.Yes)
                {
                    AcceptChanges();
                    return SaveFile(out error);
                }
                else if (confRes == ConfirmationResult.No)
                {
                    RejectChanges();
                    LoadFile();
                }
                else
                {
                    e.Cancel = true;
                }
            }
            return true;
        }

        public bool SaveFile(out String error)
        {
            if(filePath == "")
                throw new Exception("Database file path is null");

            GC.Collect(0);

            error = "";
            // The current song must exist and have a non-empty title. GetSongTitle also returns ""
            // for an ID with no row, which refuses the save the same way. This check runs before
            // AcceptChanges, so a refused save keeps the pending changes.
            if (GetSongTitle(currentOpennedSong.Value.Key) == "")
            {
                error = "Need to set a title for the song";
                return false;
            }

            // From here on, the DataSet's pending changes stay accepted even if serializing or
            // writing then fails.
            AcceptChanges();

            MemoryStream ms = new MemoryStream();
            try
            {
                Save(ref ms);
            }
            catch (OutOfMemoryException)
            {
                error = "This version supports limited number of songs due to memory issues, please check if a newer version exist that fix this problem at www.songapp.example";
                return false;
            }

            byte[] bytes = ms.ToArray();
            // The bytes are encrypted by SecureLib.EncHelper; LoadFile expects the matching
            // DecHelper to decrypt them.
            bytes = SecureLib.EncHelper.Encrypt(bytes);

            FileStream outfile = null;
            try
            {
                // FileMode.Create truncates an existing file, so its previous contents are gone as
                // soon as it is opened.
                outfile = new FileStream(filePath, FileMode.Create, FileAccess.Write);
                outfile.Write(bytes, 0, bytes.Length);
            }
            catch (Exception e)
            {
                if (outfile != null)
                    outfile.Close();
                error = e.Message;
                return false;
            }

            outfile.Close();
            outfile.Dispose();
            ms.Close();
            ms.Dispose();

            // Cleared only after the file is written, so a failed save leaves the undo dirty flag
            // set.
            bIsDirtyUndoRedo = false;

            GC.Collect(0);
            // Listeners get the Save kind with no SongData.
            FireSelectSong(null, eSongEventKind.Save);

            return true;
        }

        /// <summary>
        /// Wraps LoadFile and turns any failure into a false return with error.
        /// OutOfMemoryException gives a fixed message. Any other exception gives its own message,
        /// including the NotExpectedFileException raised when decryption fails.
        /// </summary>
        public bool LoadSafe(out String error)
        {
            error = "";
            GC.Collect(0);
            try
            {
                LoadFile();
                GC.Collect(0);
            }
            catch(OutOfMemoryException)
            {
                error = "This version supports limited number of songs due to memory issues, please check if a newer version exist that fix this problem at www.songapp.example";
                return false;
            }
            catch(Exception e)
            {
                error = e.Message;
                return false;
            }
            return true;
        }

        private void LoadFile()
        {
            if (filePath == "")
                throw new Exception("Database file path is null");

            // The whole file is read into one buffer, then decrypted and deserialized in memory.
            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            MemoryStream ms = null;
            byte[] data = new byte[fs.Length];
            try
            {
                fs.Read(data, 0, (int)fs.Length);
                ms = new MemoryStream(SecureLib.DecHelper.Decrypt(data));
                Load(ms);

                // Accepting changes right after the load makes the loaded rows the unchanged
                // baseline.
                this.InitializeObject();
            }
            catch (System.Security.Cryptography.CryptographicException ex)
            {
                // A decryption failure is rethrown as NotExpectedFileException with the original
                // as inner exception; other exceptions pass through unchanged. The finally block
                // closes both streams either way.
                throw new Song.Exceptions.NotExpectedFileException("cryptographic error", ex);
            }
            finally
            {
                fs.Close();
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                }
            }

            // Reached only when loading succeeded; an exception leaves the undo dirty flag as it
            // was.
            bIsDirtyUndoRedo = false;
        }

        /// <summary>
        /// Upgrades the loaded DataSet by applying each schema step above its stored version, then
        /// adopts it. Example: stored 0 against current 1 runs DBSchemaV(1) once; stored 1 runs
        /// nothing. Other deserialized fields, such as filePath and currentOpennedSong, are
        /// dropped.
        /// </summary>
        private void Encaptulate(SongDatabase sDB)
        {
            for (int i = (sDB.version + 1); i <= version; i++)
                DBSchemaV(i, ref sDB.dsSongDB);

            this.dsSongDB = sDB.dsSongDB;
        }

        /// <summary>
        /// Returns the smallest positive N not used by a title of the form "Untitled N". Example:
        /// titles "Untitled 1", "Untitled 3" and "Untitled x" give the set {1, 3}, since the
        /// unparsable one is ignored, and the result is 2.
        /// </summary>
        private int UntitledNo()
        {
            List<int> ids = new List<int>();
            foreach (DataRow dr in dsSongDB.Tables["Song"].Rows)
            {
                string st = (string)dr["Title"];
                if (st.StartsWith("Untitled "))
                {
                    try
                    {
                        int id = Convert.ToInt32(st.Replace("Untitled ", ""));
                        ids.Add(id);
                    }
                    catch { }
                }
            }

            for (int i = 1; ; i++)
            {
                if (!ids.Contains(i))
                    return i;
            }
        }

        public KeyValuePair<int, String>? GetLastOpenedSong()
        {
            return currentOpennedSong;
        }

        /// <summary>
        /// The setting holds tokens such as "&lt;4&gt;&lt;12&gt;&lt;7&gt;". Splitting on '&gt;'
        /// gives "&lt;4", "&lt;12", "&lt;7" and an empty tail. Each '&lt;' becomes a space, which
        /// int.TryParse accepts as leading white space, and the empty tail fails to parse. IDs with
        /// no song or an empty title are dropped, and order is kept.
        /// </summary>
        public List<KeyValuePair<int, String>> GetLastOpenedSongs()
        {
            List<KeyValuePair<int, String>> sl = new List<KeyValuePair<int, string>>();
            String lastOpenedSongsStr = settingsManager.GetString("SongDatabase/LastOpenedSongs");
            foreach (String siStr in lastOpenedSongsStr.Split('>'))
            {
                int id;
                if (int.TryParse(siStr.Replace('<', ' '), out id))
                {
                    String title = GetSongTitle(id);
                    if (!String.IsNullOrEmpty(title))
                        sl.Add(new KeyValuePair<int, string>(id, title));
                }
            }

            return sl;
        }

        public bool IsLastOpenedSongAnchored(int id)
        {
            // The angle brackets keep id 1 from matching inside "<12>".
            return settingsManager.GetString("SongDatabase/LastOpenedSongsAnchors").Contains("<" + id.ToString() + ">");
        }
        
        public void SetLastOpenedSongAnchor(int id, bool bAnchor)
        {
            String anchorSite = "<" + id.ToString() + ">";
            String fullStr = settingsManager.GetString("SongDatabase/LastOpenedSongsAnchors");

            // Pinning adds the token only when it is absent, and unpinning removes it only when it
            // is present. The settings are saved at once.
            if (fullStr.Contains(anchorSite) && (!bAnchor))
                fullStr = fullStr.Replace(anchorSite, "");
            else if (!fullStr.Contains(anchorSite))
                if (bAnchor)
                    fullStr += anchorSite;

            settingsManager.SetString("SongDatabase/LastOpenedSongsAnchors", fullStr);
            settingsManager.Save();
        }

        /// <summary>
        /// Find returns a default pair with a null Value when the id is absent, and every listed
        /// title is non-empty. So a non-null Value means the id is already listed, and nothing
        /// changes.
        /// </summary>
        private void AddLastOpenedSong(int id)
        {
            List<KeyValuePair<int, String>> sl = GetLastOpenedSongs();
            if (sl.Find(f => f.Key == id).Value != null)
                return;

            // When the list is full, the first unpinned entry, which is the oldest, is dropped. If
            // all five are pinned, nothing is dropped and the check below skips adding. Example:
            // "<1><2><3><4><5>" with 1 pinned, adding 9, gives "<1><3><4><5><9>".
            if (sl.Count >= MaxLastOpenedSongs)
            {
                for (int i = 0; i < sl.Count; i++)
                    if (!IsLastOpenedSongAnchored(sl[i].Key))
                    {
                        sl.RemoveAt(i);
                        break;
                    }
            }

            if (sl.Count < MaxLastOpenedSongs)
            {
                string str = "";
                foreach (var kv in sl)
                {
                    str += "<" + kv.Key.ToString() + ">";
                }

                str += "<" + id.ToString() + ">";
                // The rewrite also drops stale ids that GetLastOpenedSongs filtered out. The
                // settings are not saved here; OpenSongData saves them.
                settingsManager.SetString("SongDatabase/LastOpenedSongs", str);
            }
        }

        public void OpenSongData(int ID)
        {
            // Throws when no song has this ID. Otherwise the song becomes the current song, joins
            // the recent list, and the settings are saved.
            DataRow[] drs = dsSongDB.Tables["Song"].Select(String.Format("ID = {0}", ID));
            if (drs.Length > 1)
                throw new Exception("How about some Uniqueness?");
            else if (drs.Length == 0)
                throw new Exception("The Song does not exist");

            currentOpennedSong = new KeyValuePair<int, string>((int)drs[0]["ID"], (String)drs[0]["Title"]);
            AddLastOpenedSong((int)drs[0]["ID"]);

            settingsManager.Save();
        }

        public void OpenLastSong()
        {
        }

        public void DeleteCurrentSong()
        {
        }

        public bool DeleteSong(int ID)
        {
            // The currently opened song cannot be deleted; false is returned and nothing changes.
            if (currentOpennedSong != null && currentOpennedSong.Value.Key == ID)
                return false;

            DataRow[] drChs = dsSongDB.Tables["Accord"].Select(String.Format("SongID = {0}", ID));
            DataRow[] drMss = dsSongDB.Tables["MultiSymbol"].Select(String.Format("SongID = {0}", ID));
            DataRow[] dr = dsSongDB.Tables["Song"].Select(String.Format("ID = {0}", ID));
            if (dr.Length > 1)
                throw new Exception("How about some Uniqueness?");
            else if (dr.Length == 0)
                throw new Exception("No song exist with this ID = " + ID.ToString());

            // Child rows go first, then the song row. Rows.Remove drops rows outright instead of
            // marking them Deleted, so HasChanges does not see the deletion and RejectChanges
            // cannot restore it.
            foreach (DataRow drCh in drChs)
                dsSongDB.Tables["Accord"].Rows.Remove(drCh);

            foreach (DataRow drMs in drMss)
                dsSongDB.Tables["MultiSymbol"].Rows.Remove(drMs);

            dsSongDB.Tables["Song"].Rows.Remove(dr[0]);

            return true;
        }

        public void CreateSong()
        {
            // The default title uses the lowest free "Untitled N" number.
            CreateSong("Untitled " + this.UntitledNo().ToString(), "", "", "", "");
        }
        public void CreateSong(String title, String artist, String author, String composer, String kind)
        {
        }

        /// <summary>
        /// Returns "" when no song has the ID; SaveFile and GetLastOpenedSongs treat that as a
        /// missing song.
        /// </summary>
        public string GetSongTitle(int ID)
        {
            DataRow[] drs = dsSongDB.Tables["Song"].Select(String.Format("ID = {0}", ID));
            if (drs.Length > 1)
                throw new Exception("How about some Uniqueness?");

            DataRow dr = null;
            if (drs.Length == 1)
                dr = drs[0];
            else if (drs.Length > 1)
                dr = dsSongDB.Tables["Song"].Rows[0];
            else //drs.Length == 0
                return String.Empty;

            return dr["Title"].ToString();
        }

        public List<KeyValuePair<int, string>> GetAllSongTitles()
        {
            List<KeyValuePair<int, string>> sl = new List<KeyValuePair<int, string>>();
            foreach (DataRow dr in dsSongDB.Tables["Song"].Rows)
                    sl.Add(new KeyValuePair<int, String>((int)dr["ID"], (String)dr["Title"]));

            return sl;
        }

        /// <summary>
        /// Info must name a Song column; each value is cast to string, in table row order.
        /// </summary>
        public List<String> GetAllSongSpecificInfo(String Info)
        {
            List<String> sl = new List<String>();
            foreach (DataRow dr in dsSongDB.Tables["Song"].Rows)
                sl.Add((String)dr[Info]);

            return sl;
        }
        
        /// <summary>
        /// Copies the listed songs into a new DataSet with the same schema. Each song is renumbered
        /// by the new DataSet's own auto-increment, and its chords and multi-symbols follow under
        /// that number.
        /// </summary>
        public DataSet ExportSongs(List<String> songIDs)
        {
            DataSet ds = new DataSet();
            CreateDBSchema(ref ds);

            if (songIDs.Count == 0)
                return ds;

            // The IDs go into the filter text as given, so each must be an integer literal.
            // Example: "3" and "7" give "ID in (3, 7)".
            string stringSongIDs = string.Join(", ", songIDs.ToArray());
            DataRow[] drs = dsSongDB.Tables["Song"].Select(String.Format("ID in ({0})", stringSongIDs));
            foreach (DataRow dr in drs)
            {
                DataRow dr1 = ds.Tables["Song"].Rows.Add(new object[]
                {
                    null,
                    dr["Title"].ToString(),
                    dr["Author"],
                    dr["Composer"],
                    dr["Artist"],
                    dr["Kind"],
                    dr["Lyrics"]
                });

                int songID = (int)dr1["ID"];
                // Chords whose IsTemporary is true are left out; a DBNull IsTemporary counts as
                // false.
                DataRow[] drAcs = dsSongDB.Tables["Accord"].Select(String.Format("SongID = {0} and IsNull(IsTemporary, false) = false", dr["ID"]));
                foreach (DataRow dr2 in drAcs)
                {
                    ds.Tables["Accord"].Rows.Add(new object[]
                    {
                        songID,
                        dr2["Note"],
                        dr2["Bass"],
                        dr2["Symbol"],
                        dr2["Position"],
                        false,
                    });
                }

                DataRow[] drMss = dsSongDB.Tables["MultiSymbol"].Select(String.Format("SongID = {0}", dr["ID"]));
                foreach (DataRow drMs in drMss)
                {
                    ds.Tables["MultiSymbol"].Rows.Add(new object[]
                    {
                        songID,
                        drMs["Value"],
                        drMs["StartLine"],
                        drMs["EndLine"]
                    });
                }
            }

            return ds;
        }

        /// <summary>
        /// Appends every song of ds here with a fresh ID. Its chord and multi-symbol rows are
        /// matched by the ID they had in ds and rewritten to the new one, and all imported chords
        /// get IsTemporary false. ds needs the Song, Accord and MultiSymbol columns this class
        /// uses, as ExportSongs builds them.
        /// </summary>
        public void ImportSongs(DataSet ds)
        {
            foreach (DataRow dr in ds.Tables["Song"].Rows)
            {
                DataRow dr1 = dsSongDB.Tables["Song"].Rows.Add(new object[] 
                {
                    null,
                    dr["Title"].ToString(),
                    dr["Author"],
                    dr["Composer"],
                    dr["Artist"],
                    dr["Kind"],
                    dr["Lyrics"]
                });

                int songID = (int)dr1["ID"];
                DataRow[] drAcs = ds.Tables["Accord"].Select(String.Format("SongID = {0}", dr["ID"]));
                foreach (DataRow dr2 in drAcs)
                {
                    dsSongDB.Tables["Accord"].Rows.Add(new object[]
                    {
                        songID,
                        dr2["Note"],
                        dr2["Bass"],
                        dr2["Symbol"],
                        dr2["Position"],
                        false,
                    });
                }

                DataRow[] drMss = ds.Tables["MultiSymbol"].Select(String.Format("SongID = {0}", dr["ID"]));
                foreach (DataRow drMs in drMss)
                {
                    dsSongDB.Tables["MultiSymbol"].Rows.Add(new object[]
                    {
                        songID,
                        drMs["Value"],
                        drMs["StartLine"],
                        drMs["EndLine"],
                    });
                }
            }

            // Listeners get the Create kind once for the whole batch, with no SongData.
            FireSelectSong(null, eSongEventKind.Create);
        }

        /// <summary>
        /// Also true while the undo dirty flag is set, which covers edits already absorbed into an
        /// undo snapshot.
        /// </summary>
        private bool HasChanges()
        {
            if (GetLastOpenedSong() != null)
            {
                DataRow[] drs = dsSongDB.Tables["Song"].Select(String.Format("ID = {0}", GetLastOpenedSong().Value.Key));
                if (drs.Length > 1)
                    throw new Exception("How about some Uniqueness?");
            }

            // tmpAccord is detached for the check and added back, so changes to its rows never
            // count.
            DataTable tmpTbl = dsSongDB.Tables["tmpAccord"];
            dsSongDB.Tables.Remove(tmpTbl);
            bool ret = (dsSongDB.HasChanges());
            dsSongDB.Tables.Add(tmpTbl);

            return ret || this.bIsDirtyUndoRedo;
        }

        private void AcceptChanges()
        {
            // Same detach pattern: tmpAccord's pending changes survive the accept here and the
            // reject in RejectChanges.
            DataTable tmpTbl = dsSongDB.Tables["tmpAccord"];
            dsSongDB.Tables.Remove(tmpTbl);
            dsSongDB.AcceptChanges();
            dsSongDB.Tables.Add(tmpTbl);
        }

        private void RejectChanges()
        {
            DataTable tmpTbl = dsSongDB.Tables["tmpAccord"];
            dsSongDB.Tables.Remove(tmpTbl);
            dsSongDB.RejectChanges();
            dsSongDB.Tables.Add(tmpTbl);
        }

        /// <summary>
        /// p is a DataTable.Select filter expression over the Song columns.
        /// </summary>
        public DataRow[] SelectSongTable(String p)
        {
            return dsSongDB.Tables["Song"].Select(p);
        }

        public delegate void SongEvent(Object sender, SongData songData, eSongEventKind evKind);
        [field: NonSerialized()]
        public SongEvent SongEventHandler = null;
        public event SongEvent OnSongEvent
        {
            add
            {
                SongEventHandler += value;
            }
            remove
            {
                SongEventHandler -= value;
            }
        }

        public enum eSongEventKind
        {
            Save,
            Open,
            Create,
            Change,
            Delete,
            UndoRedo
        }

        /// <summary>
        /// Calls the handlers synchronously and only then runs a generation-0 collection; with no
        /// handlers nothing happens.
        /// </summary>
        internal void FireSelectSong(SongData songData, eSongEventKind evKind)
        {
            if (this.SongEventHandler != null)
            {
                this.SongEventHandler(this, songData, evKind);
                GC.Collect(0);
            }
        }

        public delegate void CheckCanUndoRedo(Object sender, bool canUndo, bool canRedo);
        [field: NonSerialized()]
        public CheckCanUndoRedo CheckCanUndoRedoHandler = null;
        public event CheckCanUndoRedo OnCheckCanUndoRedo
        {
            add
            {
                CheckCanUndoRedoHandler += value;
            }
            remove
            {
                CheckCanUndoRedoHandler -= value;
            }
        }

        /// <summary>
        /// Last state reported to handlers. FireCheckCanUndoRedo raises only when either value
        /// differs or nothing has been reported yet, so repeated (true, false) calls reach handlers
        /// once. With no handlers attached, the state is not recorded.
        /// </summary>
        private bool? prevCanUndo = null;
        private bool? prevCanRedo = null;
        internal void FireCheckCanUndoRedo(bool canUndo, bool canRedo)
        {
            if (this.CheckCanUndoRedoHandler != null)
                if ((prevCanUndo == null) || (prevCanUndo != canUndo) || (prevCanRedo == null) || (prevCanRedo != canRedo))
                {
                    prevCanUndo = canUndo;
                    prevCanRedo = canRedo;
                    this.CheckCanUndoRedoHandler(this, canUndo, canRedo);
                }
        }

        /// <summary>
        /// While null, TakeSnap does nothing. Undo, Redo, CanUndo and CanRedo dereference it and
        /// need it set.
        /// </summary>
        [NonSerialized()]
        private SongUndoRedoOLD sUndoRedo = null;
        /// <summary>
        /// Set once the undo history holds more than one snapshot, and cleared by a successful save
        /// or load; HasChanges includes it.
        /// </summary>
        [NonSerialized()]
        private bool bIsDirtyUndoRedo = false;

        /// <summary>
        /// Song the undo history belongs to; switching to another song clears the history.
        /// </summary>
        private int prevSongID = -1;

        /// <summary>
        /// Requires an opened song. The first snapshot of a song is its baseline, so the database
        /// is marked dirty only from the second snapshot on.
        /// </summary>
        public void TakeSnap()
        {
            if (this.sUndoRedo == null)
                return;

            sUndoRedo.songID = this.GetLastOpenedSong().Value.Key;

            if (prevSongID != sUndoRedo.songID)
            {
                prevSongID = sUndoRedo.songID;
                sUndoRedo.ClearStack();
            }

            // SongUndoRedoOLD.TakeSnap accepts pending changes on the DataSet it was built with.
            // After that, this dirty flag, not the DataSet, records that edits exist.
            sUndoRedo.TakeSnap();
            if(sUndoRedo.Count > 1)
                bIsDirtyUndoRedo = true;

            this.FireCheckCanUndoRedo(CanUndo(), CanRedo());
        }

        public void Undo()
        {
            DataTable tmpTbl = dsSongDB.Tables["tmpAccord"];
            dsSongDB.Tables.Remove(tmpTbl);
            // Edits pending since the last snapshot (tmpAccord aside) are snapshotted first, so
            // Redo can come back to them.
            bool hasChanges = dsSongDB.HasChanges();
            dsSongDB.Tables.Add(tmpTbl);
            if (hasChanges)
                TakeSnap();

            sUndoRedo.Undo();

            this.FireCheckCanUndoRedo(CanUndo(), CanRedo());
            FireSelectSong(null, eSongEventKind.UndoRedo);
        }

        /// <summary>
        /// No snapshot is taken here; redo only replays history already stored.
        /// </summary>
        public void Redo()
        {
            sUndoRedo.Redo();

            this.FireCheckCanUndoRedo(CanUndo(), CanRedo());
            FireSelectSong(null, eSongEventKind.UndoRedo);
        }

        public bool CanUndo()
        {
            return sUndoRedo.CanUndo();
        }

        public bool CanRedo()
        {
            return sUndoRedo.CanRedo();
        }

        /// <summary>
        /// Copies the file to the same path with "Database" replaced by "DatabaseBackUp", so
        /// "SongDatabase.db" becomes "SongDatabaseBackUp.db". File.Copy does not overwrite and
        /// every exception is swallowed, so an existing backup stays as it was.
        /// </summary>
        public void BackUp()
        {
            try
            {
                System.IO.File.Copy(this.FilePath, this.FilePath.Replace("Database", "DatabaseBackUp"));
            }
            catch { }
        }
    }
}
