namespace SongDatabase.Services
{
    /// <summary>
    /// Cancel is kept apart from No, so a caller can abort instead of declining.
    /// </summary>
    public enum ConfirmationResult { Yes, No, Cancel }
}
