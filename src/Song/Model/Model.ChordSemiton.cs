using System.Runtime.InteropServices;

namespace Song.Model {
    /// <summary>
    /// Summary description for ChordSemiton.
    /// </summary>
    [ComVisible(true)]
    public class ChordSemiton {
        /// <summary>
        /// Semitone offset value; it is written to and read from the symbols file as an integer.
        /// </summary>
        public int Value {get; set;}
        public bool Vital{ get; set; }
        public bool OnlyOnce { get; set; }
    }
}
