/*
 * Holds one snapshot of a song: TakeSnap stores a clone of the live SongData, and RollBackSnap
 * copies that clone back into the live object and clears its dirty flag. Rollback does nothing
 * when built with an empty song ID.
 */
using System;
using nsSongData;

namespace Song.Model {
    class XSongUndoRedoItem {
        SongData songData;
        SongData sdChanges;

        Guid songID = Guid.Empty;

        internal XSongUndoRedoItem(Guid songID, SongData songData) {
            this.songID = songID;
            this.songData = songData;
        }

        public void TakeSnap() {
            sdChanges = (SongData)songData.Clone();
            sdChanges.IsDirty = false;
        }

        public void RollBackSnap() {
            if (songID != Guid.Empty) {
                songData.CopyFrom(sdChanges);
                songData.IsDirty = false;
            }
        }
    }
}
