/*
 * Keeps undo and redo history for one song's rows in a shared DataSet. SongUndoRedoOLD holds a
 * stack of SongUndoRedoItemOLD snapshots, newest on top, and currentPos counts how many of the
 * newest have been undone. Undo walks toward older snapshots and Redo back toward newer ones, each
 * restoring the snapshot it lands on. A snapshot copies the song's Song, Accord and MultiSymbol
 * rows into a private DataSet. Restoring overwrites the live rows from that copy and accepts all
 * changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace nsSongData
{
    /// <summary>
    /// One snapshot of a single song. songID -1 means no song: TakeSnap then keeps only the
    /// GetChanges copy, and RollBackSnap does nothing.
    /// </summary>
    class SongUndoRedoItemOLD
    {
        private DataSet dsSongDB;
        private DataSet dsChanges;
        private int songID = -1;

        public SongUndoRedoItemOLD(int songID, DataSet dsSongDB)
        {
            this.songID = songID;
            this.dsSongDB = dsSongDB;
        }

        public void TakeSnap()
        {
            // GetChanges returns null when nothing is pending; for a real song, that case gets
            // empty clones of the three tables instead.
            if (dsChanges == null)
                dsChanges = dsSongDB.GetChanges();

            if (songID != -1)
            {
                if (dsChanges == null)
                {
                    dsChanges = new DataSet();
                    dsChanges.Tables.Add(dsSongDB.Tables["Song"].Clone());
                    dsChanges.Tables.Add(dsSongDB.Tables["Accord"].Clone());
                    dsChanges.Tables.Add(dsSongDB.Tables["MultiSymbol"].Clone());
                }

                // Clear empties whatever the copy held, so the snapshot ends up with exactly this
                // song's current rows.
                dsChanges.Clear();
                // ItemArray copies values by column order, which lines up because the tables share
                // the live schema. The song row must exist, or indexing [0] throws.
                dsChanges.Tables["Song"].Rows.Add(dsSongDB.Tables["Song"].Select("ID = " + songID.ToString())[0].ItemArray);
                
                DataRow[] acs = dsSongDB.Tables["Accord"].Select("SongID = " + songID.ToString());
                foreach (DataRow dataRowAccords in acs)
                    dsChanges.Tables["Accord"].Rows.Add(dataRowAccords.ItemArray);
                
                DataRow[] mss = dsSongDB.Tables["MultiSymbol"].Select("SongID = " + songID.ToString());
                foreach (DataRow dataRowMultiSymbols in mss)
                    dsChanges.Tables["MultiSymbol"].Rows.Add(dataRowMultiSymbols.ItemArray);
            }
        }

        /// <summary>
        /// Copies the saved Song values back column by column, ID included. It then deletes the
        /// song's live chord and multi-symbol rows and re-adds the saved ones.
        /// </summary>
        public void RollBackSnap()
        {
            if (songID != -1)
            {
                int i = 0;
                DataRow dr = dsSongDB.Tables["Song"].Select("ID = " + songID.ToString())[0];
                foreach (object obj in dsChanges.Tables["Song"].Select("ID = " + songID.ToString())[0].ItemArray)
                {
                    dr[i++] = obj;
                }

                DataRow[] accs = dsSongDB.Tables["Accord"].Select(String.Format("SongID = {0}", songID));
                foreach (DataRow dataRowAccords in accs)
                    dataRowAccords.Delete();

                DataRow[] mss = dsSongDB.Tables["MultiSymbol"].Select(String.Format("SongID = {0}", songID));
                foreach (DataRow dataRowMultiSymbols in mss)
                    dataRowMultiSymbols.Delete();

                DataRow[] chAccs = dsChanges.Tables["Accord"].Select("SongID = " + songID.ToString());
                foreach (DataRow dataRowAccords in chAccs)
                    dsSongDB.Tables["Accord"].Rows.Add(dataRowAccords.ItemArray);

                DataRow[] chMss = dsChanges.Tables["MultiSymbol"].Select("SongID = " + songID.ToString());
                foreach (DataRow dataRowMultiSymbols in chMss)
                    dsSongDB.Tables["MultiSymbol"].Rows.Add(dataRowMultiSymbols.ItemArray);

                // Accepts every pending change in the DataSet, not just this song's, so the
                // rollback itself does not show up in HasChanges.
                dsSongDB.AcceptChanges();
            }
        }
    }

    class SongUndoRedoOLD
    {
        private DataSet dsSongDB {get; set;}
        public int songID {get; set;}
        /// <summary>
        /// 0 means the newest snapshot is current; k means k snapshots have been undone.
        /// </summary>
        private int currentPos = 0;
        private Stack<SongUndoRedoItemOLD> undoReduItems = new Stack<SongUndoRedoItemOLD>();
        
        public SongUndoRedoOLD(DataSet dsSongDB)
        {
            this.songID = -1;
            this.dsSongDB = dsSongDB;
        }

        public void TakeSnap()
        {
            // A new snapshot discards the undone ones above currentPos, so redo history is lost
            // once an edit is snapped.
            while (currentPos > 0)
            {
                undoReduItems.Pop();
                currentPos--;
            }

            SongUndoRedoItemOLD uri = new SongUndoRedoItemOLD(this.songID, this.dsSongDB);
            undoReduItems.Push(uri);
            uri.TakeSnap();

            // Accepting changes makes the next GetChanges and HasChanges start from this snapshot.
            dsSongDB.AcceptChanges();
        }

        public int Count
        {
            get{ return undoReduItems.Count; }
        }

        /// <summary>
        /// Needs at least two snapshots. Stack.ToArray lists the newest first, so index currentPos
        /// counts back from it. Example with A, B, C (C newest): from 0, Undo goes to 1 and
        /// restores B, then to 2 and restores A. A further Undo stays at 2 and restores A again.
        /// </summary>
        public void Undo()
        {
            if (undoReduItems.Count < 2)
                return;

            if(currentPos < undoReduItems.Count - 1)
                currentPos++;
            undoReduItems.ToArray()[currentPos].RollBackSnap();
        }

        public void Redo()
        {
            // From position 2, Redo steps to 1 and restores B.
            if (currentPos > 0)
                undoReduItems.ToArray()[--currentPos].RollBackSnap();
        }

        public bool CanUndo()
        {
            // True exactly when Undo would move currentPos.
            return (undoReduItems.Count >= 2) && (currentPos < undoReduItems.Count - 1);
        }

        public bool CanRedo()
        {
            return currentPos > 0;
        }

        internal void ClearStack()
        {
            undoReduItems.Clear();
            currentPos = 0;
        }
    }
}
