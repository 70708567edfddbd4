/*
 * Parses chord text such as "F#m7/C#" into a Chord. It reads a root note at the start, an optional
 * bass note after '/', and the symbol text in between. NoteFromString reads only the first one or
 * two characters. ConvertFromString then cuts off as many characters as the parsed root used.
 */
using System;
using System.Runtime.InteropServices;
using Song.Model;
using Song.Services.Public;

namespace Song.Services
{
	[ComVisible(true)]
	public class StringToChordConverter : IConvertStringToChord
	{
		public Chord ConvertFromString(string text)
		{
			Chord chord = new Chord();
			chord.Note = NoteFromString(text);
			// For an unreadable root, the chord is returned with only Note set; Bass and Symbol
			// keep their defaults.
			if (chord.Note == eNote.Unknown)
			{
				return chord;
			}

			// An accidental root took two characters; ♭ is a single char, so "E♭m" also loses two.
			// For example, "F#m7/C#" leaves "m7/C#", which gives bass Cd and symbol "m7". Plain
			// "C" leaves an empty symbol, which becomes "maj" with bass C.
			if (FNote.IsFlat(chord.Note) || FNote.IsSharp(chord.Note))
				text = text.Substring(2);
			else
				text = text.Substring(1);

			int slashPos = text.IndexOf('/');
			if (slashPos != -1)
			{
				chord.Bass = NoteFromString(text.Substring(slashPos + 1));
			}
			else
			{
				chord.Bass = chord.Note;
			}

			if (slashPos != -1)
			{
				chord.Symbol = text.Substring(0, slashPos);
			}
			else
			{
				chord.Symbol = text;
			}
			if (chord.Symbol == "")
				chord.Symbol = "maj";
			return chord;
		}

		private eNote NoteFromString(string str)
		{
			str = str.Replace("♭", "b");
			if (str.Length == 0)
				return eNote.Unknown;
			if (str.Length > 1)
			{
				// Two-character names are tried first so that "C#" is not read as C. Matching is
				// case-sensitive, and anything after the name is ignored.
				if (str.Substring(0, 2) == "C#")
					return eNote.Cd;
				else if (str.Substring(0, 2) == "D#")
					return eNote.Dd;
				else if (str.Substring(0, 2) == "Db")
					return eNote.Db;
				else if (str.Substring(0, 2) == "Eb")
					return eNote.Eb;
				else if (str.Substring(0, 2) == "F#")
					return eNote.Fd;
				else if (str.Substring(0, 2) == "G#")
					return eNote.Gd;
				else if (str.Substring(0, 2) == "A#")
					return eNote.Ad;
				else if (str.Substring(0, 2) == "Gb")
					return eNote.Gb;
				else if (str.Substring(0, 2) == "Ab")
					return eNote.Ab;
				else if (str.Substring(0, 2) == "Bb")
					return eNote.Bb;
			}
			if (str.Substring(0, 1) == "C")
				return eNote.C;
			else if (str.Substring(0, 1) == "D")
				return eNote.D;
			else if (str.Substring(0, 1) == "E")
				return eNote.E;
			else if (str.Substring(0, 1) == "F")
				return eNote.F;
			else if (str.Substring(0, 1) == "G")
				return eNote.G;
			else if (str.Substring(0, 1) == "A")
				return eNote.A;
			else if (str.Substring(0, 1) == "B")
				return eNote.B;
			else
				return eNote.Unknown;
		}
	}
}
