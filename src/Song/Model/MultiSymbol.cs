namespace Song.Model
{
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Song.Public;
	using Song.Services;
	
	/// <summary>
	/// Chord band, may start at a line and end at another line (inclusive).
	/// </summary>
	[ComVisible(true)]
	public class MultiSymbol : ILineItem, ICloneable
	{
		#region Properties
		public int StartLine { get; set; }
		public int EndLine { get; set; }
		public int Value { get; set; }
		/// <summary>
		/// The range includes both ends, so Start 3 and End 5 give 3 lines. Setting the count keeps
		/// StartLine and moves EndLine: Start 3 with a count of 4 gives End 6, and a count of 0
		/// gives End 2.
		/// </summary>
		public int LinesCount { get { return this.EndLine - this.StartLine + 1; } set { this.EndLine = this.StartLine + value - 1; } }
		#endregion
		#region Constructor
		public MultiSymbol()
		{
			this.StartLine = this.EndLine = this.Value = 0;
		}
		#endregion
		#region Clone
		/// <summary>
		/// This is used only by Clone. All fields are ints, so the copy is independent.
		/// </summary>
		MultiSymbol(MultiSymbol multiSymbol)
		{
			this.StartLine = multiSymbol.StartLine;
			this.EndLine = multiSymbol.EndLine;
			this.Value = multiSymbol.Value;
		}
		public object Clone()
		{
			return new MultiSymbol(this);
		}
		#endregion

		public MultiSymbol(int startLine, int endLine, int value)
		{
			this.StartLine = startLine;
			this.EndLine = endLine;
			this.Value = value;
		}
		#region Equals & GetHashCode & operators ==, !=
		
		public static bool operator == (MultiSymbol a, MultiSymbol b)
		{
			if (ReferenceEquals(a, b))
				return true;
			// If one is null, but not both, return false.
			if ((object)a == null || (object)b == null)
				return false;
			return a.StartLine == b.StartLine && a.EndLine == b.EndLine && a.Value == b.Value;
		}
		public static bool operator != (MultiSymbol a, MultiSymbol b)
		{
			return !(a == b);
		}
		
		public override bool Equals(object obj)
		{
			// If parameter is null, return false.
			if (obj == null)
				return false;
			
			// If parameter cannot be cast to MultiSymbol, return false.
			MultiSymbol p = obj as MultiSymbol;
			if ((object)p == null)
				return false;
			
			return this.StartLine == p.StartLine && this.EndLine == p.EndLine && this.Value == p.Value;
		}
		
		public bool Equals(MultiSymbol b)
		{
			// If parameter is null, return false
			if ((object)b == null)
				return false;
			return this.StartLine == b.StartLine && this.EndLine == b.EndLine && this.Value == b.Value;
		}
		
		public override int GetHashCode()
		{
			// An XOR hash is consistent with the equality above. A single-line range cancels
			// itself out: Start 2, End 2, Value 7 hashes to 7.
			return this.StartLine ^ this.EndLine ^ this.Value;
		}
		#endregion
	}
}
