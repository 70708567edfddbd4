namespace Song.Helper
{
    /// <summary>
    /// The font style names that song view parameters and sheet tags store as text; they are the
    /// names SongViewParams.GetFontStyle converts to and from FontStyle.
    /// </summary>
    public static class FontStyleNames
    {
        public static readonly string[] Names = { "Regular", "Italic", "Bold", "Bold Italic" };
    }
}
