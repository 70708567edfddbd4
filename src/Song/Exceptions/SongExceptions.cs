using System;

namespace Song.Exceptions
{
    public class SongTitleException : Exception
    {
        public SongTitleException() : base("The song has no title.") { }
    }

    public class CorruptedFileException : Exception
    {
        /// <summary>
        /// The message is fixed; the cause travels as the inner exception.
        /// </summary>
        public CorruptedFileException(Exception inner) : base("The file is corrupted.", inner) { }
    }

    public class UnsupportedFileException : Exception
    {
        public UnsupportedFileException() : base("The file is not supported.") { }
        /// <summary>
        /// This overload carries a caller's message along with the cause.
        /// </summary>
        public UnsupportedFileException(string m, Exception inner) : base(m, inner) { }
    }

    public class NotExpectedFileException : Exception
    {
        public NotExpectedFileException(string m, Exception inner) : base(m, inner) { }
    }

    public class SongFolderNotSetException : Exception
    {
        public SongFolderNotSetException() : base("The song folder is not set.") { }
    }
}
