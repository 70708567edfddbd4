/*
 * Keeps a catalogue of song files in a one-table DataSet with the columns ID, path, title, writer,
 * composer, artist and kind, and stores it on disk as a binary-serialized, encrypted file in the
 * application folder. It also holds the one song that is open and opens, creates, deletes, saves
 * and undoes it, announcing each step to listeners through the static SongEvent. Rows are added or
 * refreshed by handlers on SongData's static saved and info-changed events, and these handlers
 * write the database to disk after each change. The recently opened song ids and their anchors are
 * kept in settings as strings of "<id>" entries. Load must be called to bring in stored rows;
 * until then the catalogue holds only the empty schema built by the constructor.
 */
using Common;
using Song.Exceptions;
using Song.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;

namespace SongDatabase.Services
{
    /// <summary>
    /// Only the DataSet, the open song and the file path are serialized if an instance is
    /// serialized; the settings manager, view parameters and event field are marked NonSerialized.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class SongDatabaseX
    {
        #region Variables
        /// <summary>
        /// Source of the song folder, the recently opened list and its anchors, read and written
        /// under the "SongDatabase/..." keys.
        /// </summary>
        [NonSerialized]
        private readonly SettingsManager settingsManager;
        /// <summary>
        /// The open song. It is null when no song is open or after the open song is deleted, and
        /// every method that forwards to it checks for null first.
        /// </summary>
        private SongData curSongData;
        /// <summary>
        /// Static, so listeners are shared by every instance; add and remove just change the public
        /// static SongEventHandler field below.
        /// </summary>
        public static event SongEvent OnSongEvent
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
        [NonSerialized]
        public static SongEvent SongEventHandler;
        /// <summary>
        /// Used only when a new song is built from a title and details in CreateSong.
        /// </summary>
        [NonSerialized]
        readonly SongViewParams songViewParams;
        /// <summary>
        /// Replaced as a whole by Load, so references to its tables must not be kept across a Load.
        /// </summary>
        DataSet dsSongDB = new DataSet();
        /// <summary>
        /// Upper bound on the recently opened list kept in settings.
        /// </summary>
        const int MaxLastOpenedSongs = 5;
        /// <summary>
        /// Empty until the constructor sets it; SaveDB and the public Load throw while it is empty.
        /// </summary>
        string filePath = "";
        #endregion
        #region Constructor
        /// <summary>
        /// The handlers are attached to static SongData events, so this instance hears saves and
        /// info changes of every SongData, not only the open one. The constructor reads no file.
        /// </summary>
        public SongDatabaseX(SongViewParams songViewParams, SettingsManager settingsManager, AppConfiguration configuration)
        {
            SongData.OnSongInfoChanged += new SongData.SongInfoChangedEvent(SongData_OnSongInfoChanged);
            SongData.OnSongSaved += new SongData.SongSavedEvent(SongData_OnSongSaved);

            this.settingsManager = settingsManager;
            this.songViewParams = songViewParams;
            CreateDBSchema(ref dsSongDB);
            filePath = configuration.AppFolder + @"\SongDB.eaf";
        }
        #endregion
        #region Properties
        /// <summary>
        /// Number of catalogued songs, counting every row in the Song table.
        /// </summary>
        public int Length
        {
            get
            {
                return dsSongDB.Tables["Song"].Rows.Count;
            }
        }
        #endregion
        /// <summary>
        /// Sender is the database instance; songData may be null, as on Delete of the open song.
        /// </summary>
        public delegate void SongEvent(object sender, SongData songData, eSongEventKind evKind);

        public enum eSongEventKind { Save, Open, Create, Change, Delete, UndoRedo, Add, MetaSaved }
        #region Internal functions
        /// <summary>
        /// Calls all listeners synchronously, then runs a generation-0 collection; with no
        /// listeners neither happens.
        /// </summary>
        internal void FireSelectSong(SongData songData, eSongEventKind evKind)
        {
            if (SongEventHandler != null)
            {
                SongEventHandler(this, songData, evKind);
                System.GC.Collect(0);
            }
        }

        /// <summary>
        /// Clears rows and then tables, so the set ends up holding only an empty Song table of
        /// seven string columns. ID is stored as text, which is why lookups compare it with
        /// Guid.ToString(). The table has no primary key, so duplicate IDs can exist and callers
        /// check for more than one match.
        /// </summary>
        private static void CreateDBSchema(ref DataSet ds)
        {
            ds.Clear();
            ds.Tables.Clear();

            //1 Song Table
            DataTable song = new DataTable("Song");
            ds.Tables.Add(song);

            song.Columns.Add(new DataColumn("ID", typeof(string)));
            song.Columns.Add(new DataColumn("Path", typeof(string)));
            song.Columns.Add(new DataColumn("Title", typeof(string)));
            song.Columns.Add(new DataColumn("Writer", typeof(string)));
            song.Columns.Add(new DataColumn("Composer", typeof(string)));
            song.Columns.Add(new DataColumn("Artist", typeof(string)));
            song.Columns.Add(new DataColumn("Kind", typeof(string)));
        }

        private void InitializeObject()
        {
        }

        /// <summary>
        /// AcceptChanges runs first so the serialized set has no pending row states. The caller
        /// reads the bytes with ToArray, which ignores the stream position.
        /// </summary>
        private void Save(ref MemoryStream ms)
        {
            this.dsSongDB.AcceptChanges();
            BinaryFormatter fmt = new BinaryFormatter();
            fmt.Serialize(ms, dsSongDB);
        }

        /// <summary>
        /// The binder below limits which types deserialization may create; the result replaces the
        /// current set through Encaptulate.
        /// </summary>
        private void Load(MemoryStream ms)
        {
            BinaryFormatter fmt = new BinaryFormatter();
            fmt.Binder = new SongDBBinder();
            this.Encaptulate((DataSet)fmt.Deserialize(ms));
        }

        /// <summary>
        /// Accepts only types from the assembly that defines DataSet, plus Version, string and
        /// primitive types. Any other type, or a name that does not resolve, raises
        /// SerializationException, which the public Load does not catch, so it reaches the caller.
        /// </summary>
        private sealed class SongDBBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !(type.Assembly == typeof(DataSet).Assembly || type == typeof(Version) || type == typeof(string) || type.IsPrimitive))
                    throw new SerializationException("Unexpected type in song database: " + typeName);
                return type;
            }
        }
        #endregion

        /// <summary>
        /// Any failure to reopen the last song, such as an empty recent list, a missing row or an
        /// unreadable file, falls back to a new untitled song; exceptions from CreateSong
        /// propagate.
        /// </summary>
        public void CustomActionForSong()
        {
            try
            {
                OpenLastSong();
            }
            catch
            {
                CreateSong();
            }
        }
        /// <summary>
        /// Looks the song up by ID text and adds a row when none matches, otherwise overwrites the
        /// first match. For example, the first save of a new song finds no row, adds it, writes the
        /// file, fires Add and, when Redraw is true, Save.
        /// </summary>
        void SongData_OnSongSaved(SongData songData, bool Redraw)
        {
            DataTable dtSongs = dsSongDB.Tables["Song"];
            DataRow[] dr = dtSongs.Select("ID = '" + songData.ID + "'");
            if (dr.Length == 0)
            {
                dsSongDB.Tables["Song"].Rows.Add(new object[] {
                    songData.ID.ToString(),
                    songData.SongFilePath,
                    songData.SongInformation.Title,
                    songData.SongInformation.Writer,
                    songData.SongInformation.Composer,
                    songData.SongInformation.Artist,
                    songData.SongInformation.Kind
                });
            }
            else if (dr.Length != 0)
            {
                dr[0]["Path"] = songData.SongFilePath;
                dr[0]["Title"] = songData.SongInformation.Title;
                dr[0]["Writer"] = songData.SongInformation.Writer;
                dr[0]["Composer"] = songData.SongInformation.Composer;
                dr[0]["Artist"] = songData.SongInformation.Artist;
                dr[0]["Kind"] = songData.SongInformation.Kind;
            }
            // Disk errors are swallowed, so the in-memory row stays changed even when the write
            // fails.
            try
            {
                SaveDB();
            }
            catch
            {
            }
            // The events carry curSongData, not the saved song, so listeners always see the open
            // song.
            if (dr.Length == 0)
                FireSelectSong(curSongData, eSongEventKind.Add);
            // Redraw is false when called from AddSongFile, which skips the Save event.
            if (Redraw)
                FireSelectSong(curSongData, eSongEventKind.Save);
        }
        /// <summary>
        /// Only a path change or the enum's default value rewrites the row, and only for a song
        /// that already has one; unknown songs are not added here. MetaSaved fires only when the
        /// changed song is the open one, compared by reference.
        /// </summary>
        void SongData_OnSongInfoChanged(SongData songData, eSongInfoChange evInfo)
        {
            if (evInfo == eSongInfoChange.SongFilePath || evInfo == default(eSongInfoChange))
            {
                DataTable dtSongs = dsSongDB.Tables["Song"];
                DataRow[] dr = dtSongs.Select("ID = '" + songData.ID + "'");

                if (dr.Length >= 1)
                {
                    try
                    {
                        dr[0]["Path"] = songData.SongFilePath;
                        dr[0]["Title"] = songData.SongInformation.Title;
                        dr[0]["Writer"] = songData.SongInformation.Writer;
                        dr[0]["Composer"] = songData.SongInformation.Composer;
                        dr[0]["Artist"] = songData.SongInformation.Artist;
                        dr[0]["Kind"] = songData.SongInformation.Kind;
                        SaveDB();
                    }
                    catch
                    {
                    }
                }
            }
            if (evInfo == eSongInfoChange.SongInfo && songData == curSongData)
                FireSelectSong(songData, eSongEventKind.MetaSaved);
        }

        /// <summary>
        /// Serializes the set to memory, encrypts the whole byte array, then overwrites the file.
        /// It returns true or throws; the empty-path check runs before anything is written.
        /// </summary>
        private bool SaveDB()
        {
            if (filePath == "")
                throw new Exception("Database file path is null");

            GC.Collect(0);

            MemoryStream ms = new MemoryStream();
            Save(ref ms);
            byte[] FileData = SecureLib.EncHelper.Encrypt(ms.ToArray());
            // FileMode.Create truncates an existing file. Encryption is done before this point, so
            // a failure there leaves the old file untouched.
            FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
            try
            {
                fs.Write(FileData, 0, FileData.Length);
            }
            finally
            {
                fs.Close();
                fs.Dispose();
            }
            ms.Close();
            ms.Dispose();
            GC.Collect(0);
            return true;
        }

        /// <summary>
        /// The file is moved or renamed first, so the song's own Save writes to its final path;
        /// exceptions from that Save propagate, while database write errors are ignored.
        /// </summary>
        public void SaveAll()
        {
            ArrangeSongFolder();
            if (curSongData != null)
                curSongData.Save();

            try
            {
                SaveDB();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Example: title "Blue" with file "Untitled 1.chd" gets folder\Blue.chd, or Blue_2.chd if
        /// that exists. A file named "Blue_2.chd" already starts with "Blue" and is left alone.
        /// </summary>
        public void ArrangeSongFolder()
        {
            if (curSongData is null)
                return;

            // When the file name no longer starts with the title, a new path is chosen and the old
            // file is moved there, so its data stays on disk if the write fails. The file is
            // written by the Save that SaveAll calls next.
            if (!Path.GetFileName(curSongData.SongFilePath).StartsWith(curSongData.SongInformation.Title))
            {
                // Throws SongFolderNotSetException when the configured or default folder does not
                // exist.
                string newPath = GetSongFileNameForTitle(settingsManager.GetString("SongDatabase/SongFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Solberio Songs"), curSongData.SongInformation.Title);
                // A song never written to disk has no file to move, so only its path changes.
                if (File.Exists(curSongData.SongFilePath))
                    File.Move(curSongData.SongFilePath, newPath);
                curSongData.SongFilePath = newPath;
            }
        }

        /// <summary>
        /// On first run the file is created by saving the current, empty set and is then read back.
        /// The whole file is read, decrypted and deserialized. Decryption errors become
        /// UnsupportedFileException; other errors propagate, and both streams are closed either
        /// way.
        /// </summary>
        public void Load()
        {
            if (filePath == "")
                throw new Exception("Database file path is null");

            if (!File.Exists(filePath))
                SaveDB();

            FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            MemoryStream ms = null;
            byte[] tempData = new byte[fs.Length];
            try
            {
                fs.Read(tempData, 0, (int)fs.Length);
                ms = new MemoryStream(SecureLib.DecHelper.Decrypt(tempData));
                Load(ms);
                // Has an empty body.
                InitializeObject();
            }
            catch (CryptographicException ce)
            {
                throw new UnsupportedFileException("cryptographic error", ce);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
                if (ms != null)
                {
                    ms.Close();
                    ms.Dispose();
                }
            }
        }

        /// <summary>
        /// Drops the old set; only the new one is used from here on.
        /// </summary>
        void Encaptulate(DataSet sDB)
        {
            dsSongDB = sDB;
        }

        /// <summary>
        /// Finds the smallest positive number not used by a title of the form "Untitled N".
        /// Example: titles "Untitled 1", "Untitled 3" and "Untitled x" give {1, 3}, because "x"
        /// fails to convert and is skipped, so the result is 2; an empty catalogue gives 1. A
        /// DBNull title throws at the string cast.
        /// </summary>
        public int UntitledNo()
        {
            List<int> allIndexes = new List<int>();
            for (int i = 0; i < dsSongDB.Tables["Song"].Rows.Count; i++)
            {
                string title = (string)dsSongDB.Tables["Song"].Rows[i]["Title"];
                if (title.StartsWith("Untitled "))
                {
                    try
                    {
                        // Replace removes every occurrence of the prefix. "Untitled 05" counts as
                        // 5, and a negative number is collected but never matches, since the
                        // search starts at 1.
                        int index = Convert.ToInt32(title.Replace("Untitled ", ""));
                        allIndexes.Add(index);
                    }
                    catch
                    {
                    }
                }
            }

            int untitledNo = 1;
            while (true)
            {
                if (!allIndexes.Contains(untitledNo))
                    break;
                untitledNo++;
            }
            return untitledNo;
        }
        /// <summary>
        /// With no open song there is nothing to save, so it returns true with an empty error;
        /// otherwise the result and the error come from the song.
        /// </summary>
        public bool SavePolitely(SongData.SaveSongChanges saveChangesDialog, string Text, string Caption, CancelEventArgs e, out string error)
        {
            error = "";
            if (curSongData is null)
                return true;

            try
            {
                return curSongData.SavePolitely(saveChangesDialog, Text, Caption, e, out error);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public SongData GetCurrentSong()
        {
            return curSongData;
        }

        /// <summary>
        /// A stored string "&lt;g1&gt;&lt;g2&gt;" splits on '&gt;' into "&lt;g1", "&lt;g2" and "".
        /// The '&lt;' becomes a space, which the Guid parser trims. Ids that fail to parse, or that
        /// have no catalogue row and so get an empty title, are dropped. The order of the stored
        /// string is kept.
        /// </summary>
        public List<KeyValuePair<Guid, string>> GetLastOpenedSongs()
        {
            List<KeyValuePair<Guid, string>> kvp = new List<KeyValuePair<Guid, string>>();
            string[] sids = settingsManager.GetString("SongDatabase/LastOpenedSongs").Split('>');
            foreach (string wsid in sids)
            {
                string sid = wsid.Replace('<', ' ');
                if (!String.IsNullOrEmpty(sid))
                {
                    try
                    {
                        Guid id = new Guid(sid);
                        string title = GetSongTitle(id);
                        if (!string.IsNullOrEmpty(title))
                        {
                            kvp.Add(new KeyValuePair<Guid, string>(id, title));
                        }
                    }
                    catch
                    {

                    }
                }
            }
            return kvp;
        }

        /// <summary>
        /// A plain substring test for "&lt;id&gt;" in the anchors string, using the default Guid
        /// text format.
        /// </summary>
        public bool IsLastOpenedSongAnchored(Guid id)
        {
            string anchoredSongIds = settingsManager.GetString("SongDatabase/LastOpenedSongsAnchors");
            return anchoredSongIds.Contains("<" + id.ToString() + ">");
        }

        /// <summary>
        /// Unanchoring removes every occurrence and anchoring appends once; any other case leaves
        /// the string as it is. Settings are saved in every case.
        /// </summary>
        public void SetLastOpenedSongAnchor(Guid id, bool bAnchor)
        {
            string searchText = "<" + id.ToString() + ">";

            string anchoredSongIds = settingsManager.GetString("SongDatabase/LastOpenedSongsAnchors");
            if (anchoredSongIds.Contains(searchText) && bAnchor == false)
            {
                anchoredSongIds = anchoredSongIds.Replace(searchText, "");
            }
            else if (anchoredSongIds.Contains(searchText) == false)
            {
                if (bAnchor)
                    anchoredSongIds = anchoredSongIds + searchText;
            }
            settingsManager.SetString("SongDatabase/LastOpenedSongsAnchors", anchoredSongIds);
            settingsManager.Save();
        }

        /// <summary>
        /// Rebuilds the list from GetLastOpenedSongs, so ids without a catalogue row are pruned on
        /// each call. Find returns a default pair whose Value is null when the id is missing, while
        /// found entries always have a non-empty title. Settings are not saved here; callers do
        /// that.
        /// </summary>
        void AddLastOpenedSong(Guid id)
        {
            List<KeyValuePair<Guid, string>> kvp = GetLastOpenedSongs();
            if (kvp.Find(f => f.Key == id).Value != null)
                return;  // Already exists

            // Example: with a to e stored and a anchored, adding f removes b and stores a, c, d,
            // e, f. If all five are anchored nothing is removed, and the new id is not recorded.
            if (kvp.Count >= MaxLastOpenedSongs)
            {
                // Remove the first non anchored song of the list
                for (int i = 0; i < kvp.Count; i++)
                {
                    bool bAnchored = IsLastOpenedSongAnchored(kvp[i].Key);
                    if (!bAnchored)
                    {
                        kvp.RemoveAt(i);
                        break;
                    }
                }
            }

            if (kvp.Count < MaxLastOpenedSongs)
            {
                string sid = "";
                foreach (KeyValuePair<Guid, string> k in kvp)
                {
                    sid = sid + "<" + k.Key.ToString() + ">";
                }
                sid = sid + "<" + id.ToString() + ">";
                settingsManager.SetString("SongDatabase/LastOpenedSongs", sid);
            }
        }

        /// <summary>
        /// Loads the song from its stored path and makes it current, then records it as recent,
        /// saves settings and fires Open. If loading throws, the previous song stays current.
        /// </summary>
        public void OpenSongData(Guid ID)
        {
            DataRow[] dr = dsSongDB.Tables["Song"].Select(string.Format("ID = '{0}'", ID));
            if (dr.Length > 1)
            {
                throw new Exception("How about some Uniqueness?");
            }
            if (dr.Length == 0)
            {
                throw new Exception("The Song does not exist");
            }
            curSongData = new SongData(dr[0]["Path"].ToString());
            AddLastOpenedSong(curSongData.ID);
            settingsManager.Save();
            FireSelectSong(curSongData, eSongEventKind.Open);
        }

        /// <summary>
        /// Opening by path also catalogues the song by going through the save handler, which writes
        /// the database and fires Add (for a song new to the catalogue) and Save before Open.
        /// </summary>
        public void OpenSongData(string path)
        {
            // The ID comes from the file itself, so the file is loaded before the catalogue is
            // checked.
            curSongData = new SongData(path);
            DataRow[] dr = dsSongDB.Tables["Song"].Select(string.Format("ID = '{0}'", curSongData.ID));
            if (dr.Length > 1)
            {
                throw new Exception("How about some Uniqueness?");
            }
            SongData_OnSongSaved(curSongData, true);
            AddLastOpenedSong(curSongData.ID);
            settingsManager.Save();
            FireSelectSong(curSongData, eSongEventKind.Open);
        }

        /// <summary>
        /// Throws when the recent list is empty or its last id has no single row;
        /// CustomActionForSong relies on these throws to fall back to a new song.
        /// </summary>
        public void OpenLastSong()
        {
            List<KeyValuePair<Guid, string>> kvp = GetLastOpenedSongs();
            if (kvp.Count == 0)
                throw new Exception("No songs in database");

            // New ids are appended, so the last entry in the list is the song opened last.
            KeyValuePair<Guid, string> wkvp = kvp[kvp.Count - 1];
            Guid id = wkvp.Key;
            DataRow[] dr = dsSongDB.Tables["Song"].Select(string.Format("ID = '{0}'", id));

            if (dr.Length > 1)
            {
                throw new Exception("How about some Uniqueness?");
            }
            if (dr.Length == 1)
            {
                curSongData = new SongData(dr[0]["Path"].ToString());
            }
            else
            {
                throw new FileNotFoundException();
            }
            AddLastOpenedSong(curSongData.ID);
            settingsManager.Save();
            FireSelectSong(curSongData, eSongEventKind.Open);
        }

        /// <summary>
        /// True only for exactly one match; duplicate rows give false.
        /// </summary>
        public bool SongExists(Guid ID)
        {
            DataRow[] dr = dsSongDB.Tables["Song"].Select(string.Format("ID = '{0}'", ID));
            return dr.Length == 1;
        }

        /// <summary>
        /// Sends the file to the recycle bin and ignores any error there, including a missing file,
        /// so the row is removed anyway. SaveAll then writes the catalogue, and Delete fires with
        /// the open song, which is null if it was the one deleted.
        /// </summary>
        public bool DeleteSong(Guid ID)
        {
            DataRow[] dr = dsSongDB.Tables["Song"].Select(string.Format("ID = '{0}'", ID));
            if (dr.Length > 1)
            {
                throw new Exception("How about some Uniqueness?");
            }
            if (dr.Length == 0)
            {
                throw new Exception("No song exist with this ID = " + ID);
            }
            try
            {
                Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(dr[0]["Path"].ToString(), Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs, Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);
            }
            catch
            {

            }
            dsSongDB.Tables["Song"].Rows.Remove(dr[0]);
            if (curSongData != null)
                if (curSongData.ID == ID)
                    curSongData = null;

            // With no open song this only writes the database.
            SaveAll();
            FireSelectSong(curSongData, eSongEventKind.Delete);
            return true;
        }

        public void CreateSong()
        {
            // Uses the lowest free "Untitled N" title.
            CreateSong("Untitled " + UntitledNo(), "", "", "", "");
        }

        public void CreateSong(string title, string artist, string writer, string composer, string kind)
        {
            // Only an empty string is rejected here; a null title passes this check.
            if (title == "")
                throw new SongTitleException();

            CreateSong(new SongData(songViewParams, title, artist, writer, composer, kind));
        }
        /// <summary>
        /// Chooses a free path and makes the song current, then fires Create. Nothing is written to
        /// disk or to the catalogue here; the row is added when the song is saved and its save
        /// event arrives.
        /// </summary>
        public void CreateSong(SongData songData)
        {
            // The default folder is "Solberio Songs" under the user's Personal folder. It must
            // already exist.
            string songFolder = settingsManager.GetString("SongDatabase/SongFolder", Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Solberio Songs");
            if (!Directory.Exists(songFolder))
            {
                throw new SongFolderNotSetException();
            }

            string newPath = GetSongFileNameForTitle(songFolder, songData.SongInformation.Title);
            curSongData = songData;
            curSongData.SongFilePath = newPath;
            FireSelectSong(curSongData, eSongEventKind.Create);
        }

        /// <summary>
        /// Example: folder S and title "Blue" return S\Blue.chd when it is free, otherwise the
        /// first free one of S\Blue_2.chd, S\Blue_3.chd and so on. Only existence is checked, so
        /// the title is used as given.
        /// </summary>
        private string GetSongFileNameForTitle(string songFolder, string title)
        {
            if (!Directory.Exists(songFolder))
            {
                throw new SongFolderNotSetException();
            }

            int no = 2;
            string songFilePattern = songFolder + @"\" + title + "{0}.chd";
            if (!File.Exists(string.Format(songFilePattern, "")))
            {
                return string.Format(songFilePattern, "");
            }
            while (File.Exists(string.Format(songFilePattern, "_" + no)))
            {
                no++;
            }
            return string.Format(songFilePattern, "_" + no);
        }

        /// <summary>
        /// Returns an empty string when the ID has no row, and throws on duplicate rows.
        /// </summary>
        public string GetSongTitle(Guid ID)
        {
            DataRow[] dr = dsSongDB.Tables["Song"].Select(string.Format("ID = '{0}'", ID));
            if (dr.Length > 1)
            {
                throw new Exception("How about some Uniqueness?");
            }
            DataRow rel = null;
            if (dr.Length == 1)
            {
                rel = dr[0];
            }
            else
            {
                return string.Empty;
            }
            return rel["Title"].ToString();
        }

        /// <summary>
        /// Pairs of ID text and title in row order; a DBNull in either column throws at the cast.
        /// </summary>
        public List<KeyValuePair<string, string>> GetAllSongTitles()
        {
            List<KeyValuePair<string, string>> kvp = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < dsSongDB.Tables["Song"].Rows.Count; i++)
            {
                DataRow dr = dsSongDB.Tables["Song"].Rows[i];
                kvp.Add(new KeyValuePair<string, string>((string)dr["ID"], (string)dr["Title"]));
            }
            return kvp;
        }

        /// <summary>
        /// Info must be a column name of the Song table; rows where it is DBNull are skipped.
        /// </summary>
        public List<string> GetAllSongSpecificInfo(string Info)
        {
            List<string> allInfo = new List<string>();
            for (int i = 0; i < dsSongDB.Tables["Song"].Rows.Count; i++)
            {
                object curInfo = dsSongDB.Tables["Song"].Rows[i][Info];
                if (curInfo != DBNull.Value)
                {
                    allInfo.Add((string)curInfo);
                }
            }
            return allInfo;
        }

        /// <summary>
        /// True only when a song is open and it has unsaved changes, by either flag.
        /// </summary>
        private bool HasChanges()
        {
            return (curSongData != null && (curSongData.IsDirty || curSongData.IsFileDirty));
        }

        /// <summary>
        /// Passes the filter expression through unchanged. The rows returned are live, so edits to
        /// them change the catalogue, which is written only at the next SaveDB.
        /// </summary>
        public DataRow[] SelectSongTable(string p)
        {
            return dsSongDB.Tables["Song"].Select(p);
        }

        public void TakeSnap()
        {
            if (curSongData != null)
                curSongData.TakeSnap();
        }

        /// <summary>
        /// UndoRedo is fired after the song changes, so listeners redraw the new state; with no
        /// open song nothing happens.
        /// </summary>
        public void Undo()
        {
            if (curSongData != null)
            {
                curSongData.Undo();
                FireSelectSong(curSongData, eSongEventKind.UndoRedo);
            }
        }

        public void Redo()
        {
            if (curSongData != null)
            {
                curSongData.Redo();
                FireSelectSong(curSongData, eSongEventKind.UndoRedo);
            }
        }
        public bool CanUndo()
        {
            return (curSongData != null ? curSongData.CanUndo() : false);
        }
        public bool CanRedo()
        {
            return (curSongData != null ? curSongData.CanRedo() : false);
        }

        /// <summary>
        /// Single quotes are doubled so a path containing an apostrophe still forms a valid filter.
        /// DataTable comparisons ignore case unless CaseSensitive is set.
        /// </summary>
        public bool SongFileExists(string songPath)
        {
            return (dsSongDB.Tables["Song"].Select(string.Format("Path = '{0}'", songPath.Replace("'", "''"))).Length >= 1);
        }

        /// <summary>
        /// Catalogues the file without opening it: the current song stays, and only Add (for a
        /// song new to the catalogue) is fired, neither Save nor Open.
        /// </summary>
        public void AddSongFile(string songPath)
        {
            // The lookup only rejects duplicate rows; adding or updating is done by the save
            // handler with Redraw false.
            SongData songData = new SongData(songPath);
            DataRow[] dr = dsSongDB.Tables["Song"].Select(string.Format("ID = '{0}'", songData.ID));
            if (dr.Length > 1)
            {
                throw new Exception("How about some Uniqueness?");
            }
            SongData_OnSongSaved(songData, false);
        }

        /// <summary>
        /// Paths in row order; a DBNull path becomes an empty string through ToString.
        /// </summary>
        public string[] GetAllSongPaths()
        {
            List<string> songPaths = new List<string>();
            for (int i = 0; i < dsSongDB.Tables["Song"].Rows.Count; i++)
            {
                songPaths.Add(dsSongDB.Tables["Song"].Rows[i]["Path"].ToString());
            }
            return songPaths.ToArray();
        }

        /// <summary>
        /// Removes every row with a matching path. It neither deletes the file nor writes the
        /// database nor fires an event, so the removal is stored only at the next SaveDB.
        /// </summary>
        public void RemoveSongFile(string songPath)
        {
            DataTable dtSongs = dsSongDB.Tables["Song"];
            DataRow[] dr = dtSongs.Select(string.Format("Path = '{0}'", songPath.Replace("'", "''")));
            foreach (DataRow d in dr)
            {
                dsSongDB.Tables["Song"].Rows.Remove(d);
            }
        }
    }
}
