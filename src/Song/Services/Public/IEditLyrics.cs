using Song.Model;

namespace Song.Services.Public
{
    public interface IEditLyrics
    {
        /// <summary>
        /// Takes the whole new text, not a single change.
        /// </summary>
        void UpdateLyrics(string text, SongData song);
    }

    public interface IConvertStringToChord
    {
        Chord ConvertFromString(string text);
    }
}
