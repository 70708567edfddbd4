/*
 * Describes one chord symbol: an identifier, priority and UI ordering fields, a default drawing
 * style (symbol text, bracket, position, vertical flag) paired with a user-editable copy of each,
 * an optional list of suffix symbols, and the semitone entries that make up the chord.
 * SymbolManager copies the defaults into the User* fields on load and reset, and compares the two
 * pairs in HasDefaults. ValueSemitons flattens the semitone entries into a plain int array.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Song.Model {
    /// <summary>
    /// Summary description for ChordSymbol.
    /// </summary>
    [ComVisible(true)]
	public class ChordSymbol {
        private string id;
        private int priority;
        private int orderForUI;
        private string nameForUI;
        private string drawSymbol;
        private string complexityCategory;
        private bool bracket;
        private int drawPosition;
        private bool drawVertical;

        private string userDrawSymbol;
        private int userDrawPosition;
        private bool userBracket;
        private bool userDrawVertical;

        /// <summary>
        /// Stays null unless a list is assigned; SymbolManager treats any non-null list, even an
        /// empty one, as marking a suffixed symbol and skips such symbols in RestoreDefaults and
        /// HasDefaults.
        /// </summary>
        private List<ChordSymbol> suffixes = null;
        /// <summary>
        /// Starts as an empty list so loading code can add semitones without creating it first; the
        /// setter can still replace it.
        /// </summary>
        private List<ChordSemiton> semitones = new List<ChordSemiton>();

        #region Properties
        public string ID
        {
            get{ return id; }
            set { id = value; }
        }
        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public int OrderForUI
        {
            get { return orderForUI; }
            set { orderForUI = value; }
        }
        
        public string NameForUI
        {
            get { return nameForUI; }
            set { nameForUI = value; }
        }

        public string DrawSymbol
        {
            get { return drawSymbol; }
            set { drawSymbol = value; }
        }

        public string ComplexityCategory
        {
            get { return complexityCategory;  }
            set { complexityCategory = value; }
        }
        public bool Bracket
        {
            get { return bracket; }
            set { bracket = value; }
        }

        public int DrawPosition
        {
            get { return drawPosition; }
            set { drawPosition = value; }
        }

        public bool DrawVertical
        {
            get { return drawVertical; }
            set { drawVertical = value; }
        }

        public string UserDrawSymbol
        {
            get { return userDrawSymbol; }
            set { userDrawSymbol = value; }
        }

        public int UserDrawPosition
        {
            get { return userDrawPosition; }
            set { userDrawPosition = value; }
        }

        public bool UserBracket
        {
            get { return userBracket; }
            set { userBracket = value; }
        }

        public bool UserDrawVertical
        {
            get { return userDrawVertical; }
            set { userDrawVertical = value; }
        }

        public List<ChordSymbol> Suffixes
        {
            get { return suffixes; }
            set { suffixes = value; }
        }

        public List<ChordSemiton> Semitones
        {
            get { return semitones; }
            set { semitones = value; }
        }

        /// <summary>
        /// Copies each semitone's Value into a new array of the same length, in list order; e.g.
        /// entries with values 0, 4 and 7 give {0, 4, 7}, and an empty list gives an empty array.
        /// </summary>
        public int[] ValueSemitons()
        {
            int[]  semitons = new int[semitones.Count];
            int pos = 0;
            foreach (ChordSemiton cs in semitones)
            {
                semitons[pos++] = cs.Value;
            }
            return semitons;
        }
        #endregion
    }
}
