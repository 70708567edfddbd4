namespace Song.Model
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Song.Public;
	using Song.Services;
	
	/// <summary>
	/// A chord, member of Bar class
	/// </summary>
	[ComVisible(true)]
	public class Chord : BaseChord, ICharacterItem
	{
		#region Fields
		private int position;
		#endregion
		#region Properties
		public int Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}
		/// <summary>
		/// Get/set whether the chord is hidden or not.
		/// This is equivalent to set Position to -1 but for compatibility purpose.
		/// </summary>
		///<remarks> Hide = false is not allowed...</remarks>
		public bool Hide
		{
			get
			{
				return Position == -1;
			}
			// Only true is accepted. Showing a chord needs a real column, so it goes through
			// Position instead.
			set
			{
				if(value == false)
					throw new Exception("Cannot Show chord, use Position instead");
				this.Position = -1;
			}
		}

		#endregion
		#region Constructor
		public Chord()
		{
			// A new chord starts hidden, with Position -1.
			this.Position = -1;
		}
		#endregion
		#region Clone
		public Chord(Chord chord) : base(chord)
		{
			this.Position = chord.Position;
		}
		public override object Clone()
		{
			return new Chord(this);
		}
		#endregion
		#region Equals & GetHashCode & operators ==, !=
		
		public static bool operator == (Chord a, Chord b)
		{
			if (ReferenceEquals(a, b))
				return true;
			// If one is null, but not both, return false.
			if ((object)a == null || (object)b == null)
				return false;
			return a.Equals(b);
		}
		public static bool operator != (Chord a, Chord b)
		{
			return !(a == b);
		}
		
		public override bool Equals(object obj)
		{
			Chord bc = obj as Chord;
			if ((object)bc == null)
				return false;
			
			// Two chords are equal only if their base data match and they sit at the same
			// Position.
			return base.Equals(bc) && this.Position == bc.Position;
		}
		
		public bool Equals(Chord ch)
		{
			// A null argument makes the base check return false, so Position is never read.
			return base.Equals(ch) && this.Position == ch.Position;
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode() ^ this.Position;
		}
		#endregion
	}
}
