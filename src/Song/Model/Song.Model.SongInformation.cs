/*
 * Holds a song's title, artist, writer, composer and kind together with a layout rectangle, and
 * raises OnSongInfoChanged with eSongInfoChange.SongInfo whenever a text property setter or
 * UpdateSongInfo is called. CopyFrom writes the fields directly and raises nothing, while the
 * IPageItem size properties throw on any access.
 */
using SongDatabase.Services;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Song.Model {
	[System.Runtime.InteropServices.ComVisible(true)]
	public class SongInformation : Song.Public.IPageItem {
		#region Member Variables
		SongViewParams songViewParams;
		/// <summary>
		/// Title and kind start as empty strings while artist, writer and composer start as null;
		/// IsEmpty compares title and kind with "" and the other three with IsNullOrEmpty.
		/// </summary>
		private string title = "";
		private string artist;
        private string writer;
        private string composer;
        private string kind = "";

		private Rectangle rectangle;
		/// <summary>
		/// Public delegate field behind the OnSongInfoChanged event, so handlers can be added
		/// through either; NonSerialized keeps handlers out of binary serialization.
		/// </summary>
		[NonSerialized]
		public SongData.SongInfoChangedEvent	SongInfoChangedEventHandler;
        #endregion

		public SongInformation(SongViewParams songViewParams) {
			this.songViewParams = songViewParams;
		}

		public SongViewParams SongViewParams {
			get { return songViewParams; }
			set { songViewParams = value; }
        }
		public string Title {
			get { return title; }
            set {
                title = value;
				FireSongInfoChange(eSongInfoChange.SongInfo);
            }
        }

        public event SongData.SongInfoChangedEvent OnSongInfoChanged
        {
            add { SongInfoChangedEventHandler += value; }
            remove { SongInfoChangedEventHandler -= value; }
        }

        /// <summary>
        /// Invokes the handlers with a null sender and then requests a generation 0 garbage
        /// collection; with no handlers, neither happens.
        /// </summary>
        internal void FireSongInfoChange(eSongInfoChange evInfo)
        {
            if (SongInfoChangedEventHandler != null)
            {
                SongInfoChangedEventHandler(null, evInfo);
                System.GC.Collect(0);
            }
        }

        public string Artist {
			get { return artist; }
            set {
                artist = value;
				FireSongInfoChange(eSongInfoChange.SongInfo);
            }
        }

        public string Writer {
			get { return writer; }
            set {
                writer = value;
				FireSongInfoChange(eSongInfoChange.SongInfo);
            }
        }

        public string Composer {
			get { return composer; }
            set {
                composer = value;
				FireSongInfoChange(eSongInfoChange.SongInfo);
            }
        }

        public string Kind {
			get { return kind; }
            set {
                kind = value;
				FireSongInfoChange(eSongInfoChange.SongInfo);
            }
        }

        #region IPageItem Members

		public Rectangle Rectangle {
			get { return rectangle; }
			set {
				rectangle = value;
			}
		}
		public Size MinSize {
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}
		public Size MaxSize {
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		#endregion

		/// <summary>
		/// A null Title or Kind counts as not empty here, because only those two are compared
		/// directly with "".
		/// </summary>
		public bool IsEmpty() {
			return	Title == ""			&&
					string.IsNullOrEmpty(Artist)        &&
					string.IsNullOrEmpty(Composer)      &&
					string.IsNullOrEmpty(Writer)		&&
                    Kind == "";
		}

		/// <summary>
		/// Copies through the fields, so no change event fires; SongViewParams and Rectangle are
		/// not copied.
		/// </summary>
		public void CopyFrom(SongInformation si) {
			title = si.Title;
			artist = si.Artist;
			writer = si.Writer;
			composer = si.Composer;
			kind = si.Kind;
		}

		/// <summary>
		/// Sets all five fields first and then fires a single change event instead of one per
		/// value; the author argument becomes the writer.
		/// </summary>
		public void UpdateSongInfo(string title, string artist, string author, string composer, string kind) {
			this.title = title;
			this.artist = artist;
			this.writer = author;
			this.composer = composer;
			this.kind = kind;

            FireSongInfoChange(eSongInfoChange.SongInfo);
        }
	}
}
