/*
 * Keeps a song's chord positions and multi-line symbols in step when its lyrics are replaced.
 * UpdateLyrics compares the old and new text. GetChangeRange then finds one contiguous inserted or
 * removed block as character and line bounds. UpdateTextAdded or UpdateTextRemoved shifts, shrinks
 * or deletes items by that block before the new text is stored. ReverseLyrics is a separate span
 * helper that reverses a range of characters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Song.Model;
using Song.Services.Public;

namespace Song.Services
{
	[ComVisible(true)]
	public class LyricsEditor : IEditLyrics
	{
		/// <summary>
		/// Updates a song text with a new text, and moves all it's items.
		/// </summary>
		/// <param name="text">New text.</param>
		public void UpdateLyrics(string text, SongData song)
		{
			if (song == null)
				throw new ArgumentNullException("song");

			// Unchanged text returns before SetDirty, so an edit that changes nothing does not
			// mark the song as changed.
			if (song.Lyrics == text)
				return;

			song.SetDirty();

			// Items move only when the length changes. An equal-length edit, such as swapping one
			// letter for another, keeps every chord position and line number as it was.
			if ((!song.HasChords() && !song.HasMultisymbols()) || song.Lyrics.Length == text.Length)
			{
				song.Lyrics = text;
				return;
			}

			// The range is measured against the old song.Lyrics, which is why the new text is
			// stored only after the items have moved.
			var changeRange = GetChangeRange(text, song);

			if (song.Lyrics.Length < text.Length)
			{
				// move down items.
				UpdateTextAdded(text, song, changeRange);
			}
			else
			{
				// Move up items
				UpdateTextRemoved(song, changeRange);
			}
			song.Lyrics = text;
		}

		private static void UpdateTextRemoved(SongData song, ChangeRange changeRange)
		{
			if (song.HasChords())
			{
				List<Chord> removedChord = new List<Chord>();
				foreach (var chord in song.chords)
				{
					// The removed block is the half-open range [startChar, endChar). With
					// startChar 5 and endChar 8, a chord at 6 is deleted, a chord at 8 moves to 5
					// and a chord at 10 moves to 7.
					if (chord.Position >= changeRange.startChar && chord.Position < changeRange.endChar)
					{
						removedChord.Add(chord);
					}
					else if (chord.Position >= changeRange.endChar)
					{
						chord.Position -= (changeRange.endChar - changeRange.startChar);
					}
				}
				// Deletion waits until after the loop, because removing from song.chords inside
				// the foreach would change the collection being enumerated.
				foreach (var chord in removedChord)
				{
					song.DeleteChord(chord);
				}
			}

			// Symbols move only when whole lines were removed; a change within one line leaves
			// them in place.
			if (song.HasMultisymbols() && changeRange.linesChanged > 0)
			{

				for (int i = 0; i < song.multiSymbols.Count; i++)
				{
					var multiSymbol = song.multiSymbols[i];
					// The cases run in order. A symbol starting inside the removed lines is
					// dropped. One starting before them that reaches in and ends at or after
					// endLine loses linesChanged lines. One that reaches in but ends earlier is
					// cut to end on the line before startLine. One starting at or after startLine
					// moves up by linesChanged. Symbols wholly before the change are untouched.
					if ((multiSymbol.StartLine >= changeRange.startLine && multiSymbol.StartLine <= changeRange.endLine) ||
						(multiSymbol.StartLine >= changeRange.startLine && multiSymbol.EndLine <= changeRange.endLine))
					{
						// Inside change range.
						song.multiSymbols.Remove(multiSymbol);
						// Remove shifts the later symbols down one index, so i steps back to avoid
						// skipping the next one.
						i--;
					}
					else if (multiSymbol.StartLine < changeRange.startLine && multiSymbol.StartLine + multiSymbol.LinesCount > changeRange.startLine &&
							multiSymbol.EndLine >= changeRange.endLine)
					{
						// Intersect start
						multiSymbol.LinesCount -= changeRange.linesChanged;
					}
					else if (multiSymbol.StartLine < changeRange.startLine && multiSymbol.StartLine + multiSymbol.LinesCount > changeRange.startLine)
					{
						// Intersect end
						multiSymbol.EndLine = changeRange.startLine - 1;
					}
					else if (multiSymbol.StartLine >= changeRange.startLine)
					{
						// Outside change range.
						multiSymbol.StartLine -= changeRange.linesChanged;
						multiSymbol.EndLine -= changeRange.linesChanged;
					}
				}
			}
		}

		private static void UpdateTextAdded(string text, SongData song, ChangeRange changeRange)
		{
			if (song.HasChords())
			{
				foreach (var chord in song.chords)
				{
					if (chord.Position >= changeRange.startChar)
					{
						// An insertion pushes every chord at or after startChar right by the
						// inserted length. Inserting 3 characters at 5 gives a range of 5 to 8, so
						// a chord at 5 moves to 8 and a chord at 4 stays.
						chord.Position += changeRange.endChar - changeRange.startChar;
					}
				}
			}


			if (song.HasMultisymbols() && changeRange.linesChanged > 0)
			{
				foreach (var multiSymbol in song.multiSymbols)
				{
					// A symbol that starts before the insertion and still covers its line grows by
					// the inserted lines. One starting at or after that line moves down as a
					// whole.
					if (multiSymbol.StartLine < changeRange.startLine && multiSymbol.EndLine >= changeRange.startLine)
					{
						multiSymbol.LinesCount += changeRange.linesChanged;
					}
					else if (multiSymbol.StartLine >= changeRange.startLine)
					{
						multiSymbol.StartLine += changeRange.linesChanged;
						multiSymbol.EndLine += changeRange.linesChanged;
					}
				}
			}
		}

		/// <summary>
		/// Grows a common prefix until the first differing character, then walks forward until the
		/// remaining tails of both texts match again; the span walked is the changed block. Only
		/// one block is reported, so separate edits become one range from the first difference to
		/// where the tails agree.
		/// </summary>
		private static ChangeRange GetChangeRange(string targetText, SongData song)
		{
			ReadOnlySpan<char> originalSpan = song.Lyrics.AsSpan();
			ReadOnlySpan<char> targetSpan = targetText.AsSpan();

			int len = originalSpan.Length;
			// If the loop finds no difference, as with empty old lyrics or text that is only
			// appended, both ends stay at the old length. The range is then empty and nothing
			// moves.
			int endChar = len;
			int startChar = len;
			int startLine = 0;
			int endLine = 0;
			int linesChanged = 0;

			for (int i = 1; i <= len; i++)
			{
				// The new text ran out while still matching, so it is the old text with its tail
				// cut off. The removed block runs from the new length to the old end, and the
				// newlines in it count as removed lines.
				if (i > targetSpan.Length)
				{
					startChar = i - 1;
					endChar = song.Lyrics.Length;
					var originalChanged = originalSpan.Slice(startChar);
					for (int j = 0; j < originalChanged.Length; j++)
					{
						if (originalChanged[j] == '\n')
						{
							linesChanged++;
						}
					}
					endLine = startLine + linesChanged;
					break;
				}

				var origin = originalSpan.Slice(0, i);
				var target = targetSpan.Slice(0, i);

				if (!origin.SequenceEqual(target))
				{
					// For example, take old "ab\ncd" and new "ab\nXcd". The prefixes first differ
					// at i = 4, so startChar is 3. The added walk stops at endChar 4, where the
					// new tail "cd" equals the old one. The result is a one-character block with
					// no lines changed.
					startChar = endChar = i - 1;
					if (originalSpan.Length < targetSpan.Length)
					{
						// Added
						var originalChanged = originalSpan.Slice(endChar);

						for (; targetSpan.Length > endChar; endChar++)
						{
							var z = targetSpan.Slice(endChar);
							if (originalChanged.SequenceEqual(z))
							{
								break;
							}

							if (targetSpan[endChar] == '\n')
							{
								linesChanged++;
							}
						}
						endLine = startLine + linesChanged - 1;
					}
					// Equal lengths take neither branch and leave an empty range, but UpdateLyrics
					// handles equal lengths before calling this.
					if (song.Lyrics.Length > targetSpan.Length)
					{
						// Removed
						var target2 = targetSpan.Slice(endChar);
						for (; originalSpan.Length > endChar; endChar++)
						{
							if (originalSpan.Slice(endChar).SequenceEqual(target2))
							{
								break;
							}
							if (originalSpan[endChar] == '\n')
							{
								linesChanged++;
							}
						}
						endLine = startLine + linesChanged - 1;
					}
					break;
				}

				// Each line that begins before the change is counted, so startLine is the first
				// line that begins at or after it.
				if (i == 1 || originalSpan[i - 2] == '\n')
				{
					startLine++;
				}
			}

			return new ChangeRange(startChar, endChar, startLine, endLine, linesChanged);
		}

		public static void ReverseLyrics(ReadOnlySpan<char> lyrics, int startLine, int endLine, Span<char> newLyrics)
		{
			// startLine and endLine are used as character indexes, with endLine inclusive. A
			// newline at endLine is copied to its own place and left out of the reversal. An
			// endLine equal to the length is stepped back to the last character.
			if (endLine < lyrics.Length && lyrics[endLine] == '\n') // '\n'
			{
				newLyrics[endLine] = '\n';
				endLine--;
			}
			else if (endLine == lyrics.Length)
			{
				endLine--;
			}

			// Mirrors the range around its centre. With lyrics "abc\n", startLine 0 and endLine 3,
			// the newline stays at 3 and "abc" becomes "cba". Positions outside the range are
			// never written, so newLyrics must already hold them.
			for (int i = startLine; i <= endLine; i++)
			{
				newLyrics[i] = lyrics[startLine + endLine - i];
			}
		}

		/// <summary>
		/// Describes one contiguous change: the characters [startChar, endChar) in the longer text,
		/// the lines it covers, and the number of newlines inside it.
		/// </summary>
		private class ChangeRange
		{
			internal int linesChanged
			{
				get; set;
			}

			internal int startChar
			{
				get;
				set;
			}

			internal int endChar
			{
				get;
				set;
			}

			internal int startLine
			{
				get;
				set;
			}

			internal int endLine
			{
				get;
				set;
			}

			public ChangeRange(int startChar, int endChar, int startLine, int endLine, int linesChanged)
			{
				this.startChar = startChar;
				this.endChar = endChar;
				this.startLine = startLine;
				this.endLine = endLine;
				this.linesChanged = linesChanged;
			}
		}
	}
}
