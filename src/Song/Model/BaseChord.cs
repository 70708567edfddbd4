namespace Song.Model
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Song.Public;
	using Song.Services;
	
	/// <summary>
	/// High level chord structure
	/// </summary>
	[ComVisible(true)]
	public class BaseChord : ICloneable
	{
		#region Fields
		/// <summary>
		/// All six strings start at -1 (not played). GetHashCode reads every one of these keys, so
		/// any dictionary put in through GuitarStrings must hold all six or hashing throws
		/// KeyNotFoundException.
		/// </summary>
		private Dictionary<GuitarString, int> guitarStrings = new Dictionary<GuitarString, int>
		    {
		        { GuitarString.a, -1},
		        { GuitarString.b, -1},
		        { GuitarString.d, -1},
		        { GuitarString.e, -1},
		        { GuitarString.e2, -1},
		        { GuitarString.g, -1},
		    };
		/// <summary>
		/// Equality and hashing read indexes 0 and 1, so this array must keep at least two entries.
		/// </summary>
		private GuitarString[] mpareGuitarString = {GuitarString.a, GuitarString.g};
		private eChordDisplayType chordDisplayType;
		#endregion

		#region Write-once storage
		/// <summary>
		/// Get/set the note
		/// </summary>
		public eNote Note { get; set; }
		
		/// <summary>
		/// Get/set the bass note, useful for chord inversion
		/// </summary>
		public eNote Bass { get; set; }
		
		/// <summary>
		/// Get/set the symbol name of the chord.
		/// </summary>
		public string Symbol { get; set; }

		/// <summary>
		/// Get/set if the chord is temporary i.e. used to remove a chord and do not display it
		/// </summary>
		public bool IsTemporary { get; set; }
		#endregion

		#region Properties
		/// <summary>
		/// Get/set how to display the chord
		/// </summary>
		public eChordDisplayType ChordDisplayType {
			get
			{
				return chordDisplayType;
			}
			set
			{
				chordDisplayType = value;
			}
		}

		/// <summary>
		/// Get/set a value to transpose the chord to
		/// </summary>
		public int Transposition {get; set;}

		/// <summary>
		/// Get/set the guitar strings to the fret they play.
		/// Value -1 means harmon not played, 0 means open string.
		/// </summary>
		public Dictionary<GuitarString, int> GuitarStrings {
			get
			{
				return guitarStrings;
			}
			set
			{
				guitarStrings = value;
			}
		}

		/// <summary>
		/// Get/set the fingering of the muted strings, by giving the bass (played first) and treble (played second) strings
		/// </summary>
		public GuitarString[] MpareGuitarString
		{
			get
			{
				return mpareGuitarString;
			}
			set
			{
				mpareGuitarString = value;
			}
		}

		/// <summary>
		/// Get/set the position of the fingered string in MpareGuitar fingering, can be -1 if unknown
		/// </summary>
		public int MpareGuitarPosition {get; set;}

		/// <summary>
		/// Get/set the position of the first fret of the chord. Can be 1 or more.
		/// </summary>
		public int GuitarPosition {get; set;}

		#endregion
		#region Constructor
		public BaseChord()
		{
			this.Note = eNote.C;// default
			this.Bass = eNote.C;
			Symbol = "maj";
			Transposition = 0;
			this.MpareGuitarPosition = -1;
			this.GuitarPosition = 1;
		}
		#endregion
		#region Clone
		/// <summary>
		/// IsTemporary is always reset to false, never copied. The string dictionary is refilled
		/// and the array cloned, so changing the copy's fingering leaves the source chord
		/// unchanged.
		/// </summary>
		public BaseChord(BaseChord chord)
		{
			this.Note = chord.Note;
			this.Bass = chord.Bass;
			this.Symbol = chord.Symbol;
            this.IsTemporary = false;
			this.Transposition = chord.Transposition;
			this.GuitarStrings.Clear();
			foreach(var guitarString in chord.GuitarStrings.Keys)
				this.GuitarStrings.Add(guitarString, chord.GuitarStrings[guitarString]);
			this.MpareGuitarString = (GuitarString[])chord.MpareGuitarString.Clone();
			this.MpareGuitarPosition = chord.MpareGuitarPosition;
			this.GuitarPosition = chord.GuitarPosition;
			this.ChordDisplayType = chord.ChordDisplayType;
		}
		public virtual object Clone()
		{
			return new BaseChord(this);
		}
		#endregion
		#region Equals & GetHashCode & operators ==, !=
		
		/// <summary>
		/// The casts to object keep the null test from calling this operator again.
		/// </summary>
		public static bool operator == (BaseChord a, BaseChord b)
		{
			if (ReferenceEquals(a, b))
				return true;
			// If one is null, but not both, return false.
			if ((object)a == null || (object)b == null)
				return false;
			return InternalEqual(a, b);
		}
		public static bool operator != (BaseChord a, BaseChord b)
		{
			return !(a == b);
		}
		
		public override bool Equals(object obj)
		{
			// If parameter is null, return false.
			if (obj == null)
				return false;
			
			// If parameter cannot be cast to BaseChord, return false.
			BaseChord p = obj as BaseChord;
			if ((object)p == null)
				return false;
			
			return InternalEqual(this, p);
		}
		
		public virtual bool Equals(BaseChord b)
		{
			// If parameter is null, return false
			if (b == null)
				return false;
			return InternalEqual(this, b);
		}
		
		public override int GetHashCode()
		{
			// Symbol takes part in equality but not in the hash. That is allowed, because equal
			// chords still hash the same. Transposition, IsTemporary and ChordDisplayType take
			// part in neither.
			return (int) Note ^ (int) Bass
				^ MpareGuitarPosition ^ GuitarPosition
				^ (int)MpareGuitarString[0] ^(int)MpareGuitarString[1]
				^ GuitarStrings[GuitarString.a] ^ GuitarStrings[GuitarString.b]
				^ GuitarStrings[GuitarString.d] ^ GuitarStrings[GuitarString.e]
				^ GuitarStrings[GuitarString.e2] ^ GuitarStrings[GuitarString.g];
		}

		/// <summary>
		/// Keys are read from a and looked up in b, so b must hold every string that a holds.
		/// </summary>
		private static bool InternalEqual(BaseChord a, BaseChord b)
		{
			bool eq = a.MpareGuitarPosition == b.MpareGuitarPosition
				&& a.GuitarPosition == b.GuitarPosition
				&& a.MpareGuitarString[0] == b.MpareGuitarString[0]
				&& a.MpareGuitarString[1] == b.MpareGuitarString[1];
			foreach(GuitarString gs in a.GuitarStrings.Keys)
				eq &= a.GuitarStrings[gs] == b.GuitarStrings[gs];
			// Symbol is compared with string ==, which is ordinal and case-sensitive.
			return eq && a.Note == b.Note && a.Bass == b.Bass && a.Symbol == b.Symbol;
		}


		#endregion
		/// <summary>
		/// Convert the Chord to string relatively to a symbol manager
		/// </summary>
		/// <param name="symbolManager">The symbol manager to use</param>
		/// <returns>A string representation of the chord</returns>
		public string ToString(SymbolManager symbolManager)
		{
			// The same Transposition shifts both the note and the bass before they are named.
			eNote note = FNote.Transport(Note, Transposition);
			eNote bass = FNote.Transport(Bass, Transposition);
			string noteName = FNote.NoteName(note, symbolManager);
			string bassName = FNote.NoteName(bass, symbolManager);
			ChordSymbol symbol = symbolManager.GetSymbol(Symbol);
			string suffix = symbol.UserDrawSymbol;
			// A symbol with no suffixes whose draw text starts with "@" adds no suffix, so only
			// the note name is shown.
			if(symbol.Suffixes == null || symbol.Suffixes.Count == 0)
				if(symbol.UserDrawSymbol.Length > 0 && symbol.UserDrawSymbol.Substring(0, 1) == "@")
					suffix = "";
			string ret = noteName + suffix;
			// The slash bass depends on the stored notes. For example, Note C with Bass E gives
			// the note name, the suffix, "/" and the bass name.
			if(Note != Bass)
				ret += "/" + bassName;
			return ret;
		}

		/// <summary>
		/// Positions 1 to 3 get their own endings, and anything else gets "th", for example 5 gives
		/// "5th".
		/// </summary>
		protected string GuitarPositionToString()
		{
			if(GuitarPosition == 1)
				return "1st";
			if(GuitarPosition == 2)
				return "2nd";
			if(GuitarPosition == 3)
				return "3rd";
			return GuitarPosition.ToString() + "th";
		}

		/// <summary>
		/// Update the guitar strings/posisitions of the chord from the given one
		/// </summary>
		/// <param name="guitChord">The chord to update from</param>
		public void UpdateGuitarStrings(BaseChord guitChord)
		{
			// Only the fingering data is copied. Note, Bass, Symbol and Transposition keep their
			// values, and the dictionary and array are copied rather than shared.
			this.GuitarPosition = guitChord.GuitarPosition;
			this.GuitarStrings.Clear();
			foreach(GuitarString gs in guitChord.GuitarStrings.Keys)
				this.GuitarStrings.Add(gs, guitChord.GuitarStrings[gs]);
			this.MpareGuitarPosition = guitChord.MpareGuitarPosition;
			this.MpareGuitarString = (GuitarString[])guitChord.MpareGuitarString.Clone();
		}
	}
}
