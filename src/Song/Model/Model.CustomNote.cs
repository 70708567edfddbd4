/*
 * Pairs a note with a piece of text; SymbolManager keeps one per natural note and saves and loads
 * that text.
 */
using System.Runtime.InteropServices;

namespace Song.Model {
    [ComVisible(true)]
    public class CustomNote {
        public eNote Note { get; set; }
        public string Text { get; set; }

        public CustomNote(eNote note, string text) {
            Note = note;
            Text = text;
        }
    }
}
