/*
 * Works with the eNote enum, in which five pitches each have both a sharp member and a flat
 * member. It tests and swaps those spellings, turns a note into display text for a chosen symbol
 * style, and transposes notes. Transport uses the other methods in order. It first records whether
 * the input was spelt sharp or flat. It then folds the input onto one member per pitch with
 * TranslateNote, so that adding to the enum value steps through pitches. Finally it wraps the sum
 * and respells the result with ToSharp or ToFlat. All members are static and keep no state.
 */
using System;
using System.Runtime.InteropServices;

namespace Song.Services
{
	[ComVisible(true)]
	public static class FNote
	{
		/// <summary>
		/// Returns the Note after doing a transposition.
		/// </summary>
		/// <param name="baseNote">Note without transposition.</param>
		/// <param name="step">(+/-) steps to transpose.</param>
		/// <returns>Note after transposition.</returns>
		public static Song.Model.eNote Transport(Song.Model.eNote baseNote, int step)
		{
			// A zero step returns the input exactly as given. It keeps its own spelling and never
			// passes through TranslateNote.
			if (step == 0)
				return baseNote;

			// The spelling is read here, before TranslateNote can change it, because it decides
			// how the result is spelt at the end.
			bool useSharpNote = IsSharp(baseNote);
			bool useFlatNote = IsFlat(baseNote);

			// Each enharmonic pair is folded onto one member (Db becomes Cd, Ad becomes Bb, and so
			// on), so adding step to the enum value moves one member per pitch.
			baseNote = TranslateNote(baseNote);

			Song.Model.eNote noteResult;
			int response = (int)(baseNote) + step;
			// The cycle length is the number of eNote members less six. C# % keeps the sign of the
			// dividend, so a negative sum stays negative here. The next line adds one cycle, which
			// turns -1 into the cycle length less one. A single correction only covers sums down
			// to minus one cycle, and LimitTransposition keeps steps within ±11.
			response %= (Enum.GetValues(typeof(Song.Model.eNote)).Length-6);
			if(response<0)
				response = Enum.GetValues(typeof(Song.Model.eNote)).Length-6 + response;

			noteResult = (Song.Model.eNote)response;

			// A sharp input gives a sharp result and a flat input gives a flat result. A natural
			// input is spelt with sharps when moving up and with flats when moving down. So a
			// natural note moved up onto an accidental comes back as, say, Cd rather than Db.
			if (useSharpNote)
				return ToSharp(noteResult);
			else if (useFlatNote)
				return ToFlat(noteResult);
			else if (step > 0)
				return ToSharp(noteResult);
			else
				return ToFlat(noteResult);
		}

		/// <summary>
		/// Checks if a note is flat.
		/// </summary>
		/// <param name="note">Note to be checked.</param>
		/// <returns>If the note is flat.</returns>
		public static bool IsFlat(Song.Model.eNote note)
		{
			// Only the five flat members return true. Naturals, sharps and Unknown all return
			// false.
			switch (note)
			{
				case Song.Model.eNote.Db:
				case Song.Model.eNote.Eb:
				case Song.Model.eNote.Gb:
				case Song.Model.eNote.Ab:
				case Song.Model.eNote.Bb:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Checks if a note is sharp.
		/// </summary>
		/// <param name="note">Note to be checked.</param>
		/// <returns>If the note is sharp.</returns>
		public static bool IsSharp(Song.Model.eNote note)
		{
			// Only the five sharp members return true. Naturals, flats and Unknown all return
			// false.
			switch (note)
			{
				case Song.Model.eNote.Cd:
				case Song.Model.eNote.Dd:
				case Song.Model.eNote.Fd:
				case Song.Model.eNote.Gd:
				case Song.Model.eNote.Ad:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Translates to it's sharp equivalent if the note is flat, else the note.
		/// </summary>
		/// <param name="note">Original note.</param>
		/// <returns>Translated note.</returns>
		public static Song.Model.eNote ToSharp(Song.Model.eNote note)
		{
			// Flat members map to the sharp member of the same pitch. Every other value, including
			// naturals and sharps, comes back unchanged, so Transport can call this on any result.
			switch (note)
			{
				case Song.Model.eNote.Db:
					return Song.Model.eNote.Cd;
				case Song.Model.eNote.Eb:
					return Song.Model.eNote.Dd;
				case Song.Model.eNote.Gb:
					return Song.Model.eNote.Fd;
				case Song.Model.eNote.Ab:
					return Song.Model.eNote.Gd;
				case Song.Model.eNote.Bb:
					return Song.Model.eNote.Ad;
				default:
					return note;
			}
		}

		/// <summary>
		/// Translates to it's flat equivalent if the note is sharp, else the note.
		/// </summary>
		/// <param name="note">Original note.</param>
		/// <returns>Translated note.</returns>
		public static Song.Model.eNote ToFlat(Song.Model.eNote note)
		{
			// The mirror of ToSharp: sharps map to flats, and every other value passes through
			// unchanged.
			switch (note)
			{
				case Song.Model.eNote.Cd:
					return Song.Model.eNote.Db;
				case Song.Model.eNote.Dd:
					return Song.Model.eNote.Eb;
				case Song.Model.eNote.Fd:
					return Song.Model.eNote.Gb;
				case Song.Model.eNote.Gd:
					return Song.Model.eNote.Ab;
				case Song.Model.eNote.Ad:
					return Song.Model.eNote.Bb;
				default:
					return note;
			}
		}

		/// <summary>
		/// Returns the display name of a note for the symbol style in use.
		/// </summary>
		/// <param name="note">Note to be named.</param>
		/// <param name="symbolManager">Symbol settings, or null for letters.</param>
		/// <returns>Name of the note.</returns>
		public static string NoteName(Song.Model.eNote note, Song.Model.SymbolManager symbolManager)
		{
			// A null manager or the basic style gives letter names with # and ♭. Every style
			// branch returns the empty string for Unknown. A note that no case lists breaks out of
			// the switch and reaches the empty string at the end.
			if (symbolManager == null || symbolManager.NoteSymbol == Song.Model.SymbolManager.eNoteSymbol.eBasic)
			{
				switch (note)
				{
					case Song.Model.eNote.C:
						return "C";
					case Song.Model.eNote.Cd:
						return "C#";
					case Song.Model.eNote.D:
						return "D";
					case Song.Model.eNote.Eb:
						return "E♭";
					case Song.Model.eNote.E:
						return "E";
					case Song.Model.eNote.F:
						return "F";
					case Song.Model.eNote.Fd:
						return "F#";
					case Song.Model.eNote.G:
						return "G";
					case Song.Model.eNote.Gd:
						return "G#";
					case Song.Model.eNote.A:
						return "A";
					case Song.Model.eNote.Bb:
						return "B♭";
					case Song.Model.eNote.B:
						return "B";
					case Song.Model.eNote.Db:
						return "D♭";
					case Song.Model.eNote.Dd:
						return "D#";
					case Song.Model.eNote.Gb:
						return "G♭";
					case Song.Model.eNote.Ab:
						return "A♭";
					case Song.Model.eNote.Ad:
						return "A#";
					case Song.Model.eNote.Unknown:
						return "";
					default:
						break;
				}
			}
			else if (symbolManager == null || symbolManager.NoteSymbol == Song.Model.SymbolManager.eNoteSymbol.eFullText)
			{
				// This branch is reached only with a non-null manager, since the first branch
				// takes null. It gives Do–Re–Mi syllables with the same accidental signs.
				switch (note)
				{
					case Song.Model.eNote.C:
						return "Do";
					case Song.Model.eNote.Cd:
						return "Do#";
					case Song.Model.eNote.D:
						return "Re";
					case Song.Model.eNote.Eb:
						return "Mi♭";
					case Song.Model.eNote.E:
						return "Mi";
					case Song.Model.eNote.F:
						return "Fa";
					case Song.Model.eNote.Fd:
						return "Fa#";
					case Song.Model.eNote.G:
						return "Sol";
					case Song.Model.eNote.Gd:
						return "Sol#";
					case Song.Model.eNote.A:
						return "La";
					case Song.Model.eNote.Bb:
						return "Si♭";
					case Song.Model.eNote.B:
						return "Si";
					case Song.Model.eNote.Db:
						return "Re♭";
					case Song.Model.eNote.Dd:
						return "Re#";
					case Song.Model.eNote.Gb:
						return "Sol♭";
					case Song.Model.eNote.Ab:
						return "La♭";
					case Song.Model.eNote.Ad:
						return "La#";
					case Song.Model.eNote.Unknown:
						return "";
					default:
						break;
				}
			}
			else if (symbolManager == null || symbolManager.NoteSymbol == Song.Model.SymbolManager.eNoteSymbol.eRoman)
			{
				// Names are Roman numerals counted from C as I, with the sign written in front.
				// For example, Eb is ♭III and Fd is #IV.
				switch (note)
				{
					case Song.Model.eNote.C:
						return "I";
					case Song.Model.eNote.Cd:
						return "#I";
					case Song.Model.eNote.D:
						return "II";
					case Song.Model.eNote.Eb:
						return "♭III";
					case Song.Model.eNote.E:
						return "III";
					case Song.Model.eNote.F:
						return "IV";
					case Song.Model.eNote.Fd:
						return "#IV";
					case Song.Model.eNote.G:
						return "V";
					case Song.Model.eNote.Gd:
						return "#V";
					case Song.Model.eNote.A:
						return "VI";
					case Song.Model.eNote.Bb:
						return "♭VII";
					case Song.Model.eNote.B:
						return "VII";
					case Song.Model.eNote.Db:
						return "♭II";
					case Song.Model.eNote.Dd:
						return "#II";
					case Song.Model.eNote.Gb:
						return "♭V";
					case Song.Model.eNote.Ab:
						return "♭VI";
					case Song.Model.eNote.Ad:
						return "#VI";
					case Song.Model.eNote.Unknown:
						return "";
					default:
						break;
				}
			}
			else if (symbolManager.NoteSymbol == Song.Model.SymbolManager.eNoteSymbol.eCustom)
			{
				// Naturals ask the manager for their own text. Each accidental takes the custom
				// text of its letter and appends # or ♭, so Db becomes the custom text for D
				// followed by ♭.
				switch (note)
				{
					case Song.Model.eNote.C:
						return symbolManager.CustomNoteText(note);
					case Song.Model.eNote.Cd:
						return symbolManager.CustomNoteText(Song.Model.eNote.C) + "#";
					case Song.Model.eNote.D:
						return symbolManager.CustomNoteText(note);
					case Song.Model.eNote.Eb:
						return symbolManager.CustomNoteText(Song.Model.eNote.E) + "♭";
					case Song.Model.eNote.E:
						return symbolManager.CustomNoteText(note);
					case Song.Model.eNote.F:
						return symbolManager.CustomNoteText(note);
					case Song.Model.eNote.Fd:
						return symbolManager.CustomNoteText(Song.Model.eNote.F) + "#";
					case Song.Model.eNote.G:
						return symbolManager.CustomNoteText(note);
					case Song.Model.eNote.Gd:
						return symbolManager.CustomNoteText(Song.Model.eNote.G) + "#";
					case Song.Model.eNote.A:
						return symbolManager.CustomNoteText(note);
					case Song.Model.eNote.Bb:
						return symbolManager.CustomNoteText(Song.Model.eNote.B) + "♭";
					case Song.Model.eNote.B:
						return symbolManager.CustomNoteText(note);
					case Song.Model.eNote.Db:
						return symbolManager.CustomNoteText(Song.Model.eNote.D) + "♭";
					case Song.Model.eNote.Dd:
						return symbolManager.CustomNoteText(Song.Model.eNote.D) + "#";
					case Song.Model.eNote.Gb:
						return symbolManager.CustomNoteText(Song.Model.eNote.G) + "♭";
					case Song.Model.eNote.Ab:
						return symbolManager.CustomNoteText(Song.Model.eNote.A) + "♭";
					case Song.Model.eNote.Ad:
						return symbolManager.CustomNoteText(Song.Model.eNote.A) + "#";
					case Song.Model.eNote.Unknown:
						return "";
					default:
						break;
				}
			}
			// This line is reached for any style other than the four handled above, and for any
			// note no case lists.
			return "";
		}

		/// <summary>
		/// Translates enharmonic notes so that there are only 12 notes.
		/// </summary>
		/// <param name="note">Original note</param>
		/// <returns>Result note.</returns>
		public static Song.Model.eNote TranslateNote(Song.Model.eNote note)
		{
			// Cd, Eb, Fd, Gd and Bb are kept, their partners are mapped onto them, and naturals
			// pass through. The kept set mixes sharps and flats, so Transport respells its result
			// afterwards.
			switch (note)
			{
				case Song.Model.eNote.Db:
					return Song.Model.eNote.Cd;
				case Song.Model.eNote.Dd:
					return Song.Model.eNote.Eb;
				case Song.Model.eNote.Gb:
					return Song.Model.eNote.Fd;
				case Song.Model.eNote.Ab:
					return Song.Model.eNote.Gd;
				case Song.Model.eNote.Ad:
					return Song.Model.eNote.Bb;
				default:
					return note;
			}
		}

		/// <summary>
		/// Limits the transposition between -11 to 11 semitones.
		/// </summary>
		/// <param name="transposition">Original transposition.</param>
		/// <returns>Result transposition.</returns>
		public static int LimitTransposition(int transposition)
		{
			// Out-of-range values are reset to zero, not clamped: 11 and -11 pass, but 12 gives 0
			// rather than 11. Math.Abs throws OverflowException for int.MinValue.
			if (Math.Abs(transposition) <= 11)
				return transposition;
			else
				return 0;
		}
	}
}
