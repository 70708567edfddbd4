namespace Song.Model
{
    /// <summary>Note names; the first twelve are the chromatic scale (stored as int in song files).</summary>
    public enum eNote { C, Cd, D, Eb, E, F, Fd, G, Gd, A, Bb, B, Db, Dd, Gb, Ab, Ad, Unknown }

    public enum eNotePitch { Sharp, Flat }

    /// <summary>Guitar strings; the value is the column in a chord diagram.</summary>
    public enum GuitarString { e, a, d, g, b, e2 }

    public enum eChordDisplayType { SimpleChord, GuitarChord }

    public enum eSongInfoChange
    {
        SongInfo, SongFilePath, InfoLyrics, InfoChords, InfoMultiSymbols, InfoGuitarChord,
        InfoTrasposition, InfoWritingSystem, SongUndoRedo
    }

    public enum eLyricsWritingSystem { LeftToRight, RightToLeft }
}
