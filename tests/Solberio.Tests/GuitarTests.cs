using System.Linq;
using nsSongData;
using Song.Model;
using Xunit;

namespace Solberio.Tests
{
    public class GuitarTests
    {
        [Fact]
        public void ShippedChordShapesLoadAndSoundTheirChords()
        {
            var manager = new GuitarChordManager();
            manager.Load(TestEnvironment.Shipped("GuitarChords.xml"));
            int[] open = { 4, 9, 2, 7, 11, 4 }; // e a d g b e2
            foreach (var sym in new[] { new { Id = "maj", Tones = new[] { 0, 4, 7 } }, new { Id = "m", Tones = new[] { 0, 3, 7 } }, new { Id = "7", Tones = new[] { 0, 4, 7, 10 } } })
                for (int root = 0; root < 12; root++)
                {
                    var chord = new Chord { Note = (eNote)root, Bass = (eNote)root, Symbol = sym.Id };
                    int shapes = manager.GetVariationNumber(chord);
                    Assert.True(shapes >= 1, chord.Note + sym.Id);
                    for (int v = 0; v < shapes; v++)
                    {
                        BaseChord shape = manager.GetGuitarChord(chord, v);
                        var sounding = shape.GuitarStrings.Where(s => s.Value >= 0)
                            .Select(s => (open[(int)s.Key] + (s.Value == 0 ? 0 : s.Value + shape.GuitarPosition - 1) - root + 12) % 12).ToList();
                        Assert.Subset(sym.Tones.ToHashSet(), sounding.ToHashSet());
                        Assert.Superset(sym.Tones.Where(t => t != 7).ToHashSet(), sounding.ToHashSet());
                        if (shape.MpareGuitarPosition != -1)
                            Assert.All(shape.MpareGuitarString, s => Assert.Equal(shape.MpareGuitarPosition, shape.GuitarStrings[s]));
                    }
                }
            Assert.Equal(2, manager.GetVariationNumber(new Chord { Symbol = "maj" }));
        }
    }
}
