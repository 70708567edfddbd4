using System;
using System.Collections.Generic;

namespace Song.Model {
    /// <summary>
    /// Keeps song snapshots on a stack whose top is the newest; currentPos counts how many steps
    /// back from the top the current state sits, so 0 means no undo is pending.
    /// </summary>
    class SongUndoRedo {
        public Guid songID { get; set; }
        private int currentPos = 0;

        SongData songData { get; set; }

        /// <summary>
        /// The stack of song data snapshots.
        /// </summary>
        Stack<XSongUndoRedoItem> undoReduItems = new Stack<XSongUndoRedoItem>();

        public SongUndoRedo(SongData songData) {
            this.songID = songData.ID;
            this.songData = songData;
        }

        /// <summary>
        /// Takes a backup of current data.
        /// </summary>
        public void TakeSnap() {
            // A new snap after some undos drops every snapshot newer than the current one, so the
            // redo history is lost once editing resumes.
            while (currentPos > 0) {
                undoReduItems.Pop();
                currentPos--;
            }

            XSongUndoRedoItem ssURI = new XSongUndoRedoItem(this.songID, songData);
            undoReduItems.Push(ssURI);
            // The item is pushed before it captures the data, so Count already includes it while
            // it snaps.
            ssURI.TakeSnap();

            songData.IsDirty = false;
        }
        /// <summary>
        /// Gets the number of backups of data.
        /// </summary>
        public int Count {
            get {
                return undoReduItems.Count;
            }
        }

        /// <summary>
        /// Rolls back the last backup of song data.
        /// </summary>
        public void Undo() {
            // With fewer than two snapshots there is no earlier state to return to, since the top
            // one is the current state.
            if (undoReduItems.Count < 2) {
                return;
            }

            if (currentPos < undoReduItems.Count - 1) {
                currentPos++;
            }
            // ToArray on a Stack lists the newest item first, so index currentPos is that many
            // steps back from the top. For example, with three snaps and currentPos 1, the second
            // newest is restored.
            undoReduItems.ToArray()[currentPos].RollBackSnap();
        }

        /// <summary>
        /// Redos the last backup of song data.
        /// </summary>
        public void Redo() {

            if (currentPos > 0) {
                // Moves one step toward the newest snapshot before restoring it; at currentPos 0
                // the data already matches the top snapshot.
                undoReduItems.ToArray()[--currentPos].RollBackSnap();
            }
        }

        public bool CanUndo() {
            if (undoReduItems.Count < 2) {
                return false;
            }

            // Undo is possible only while an older snapshot exists below the current position.
            if (currentPos < undoReduItems.Count - 1) {
                return true;                
            }

            return false;
        }

        public bool CanRedo() {
            if (currentPos > 0) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the memory of every particular information to undo and redo.
        /// </summary>
        internal void ClearStack() {
            undoReduItems.Clear();
            currentPos = 0;
        }
    }
}
