/*
 * Runs NetSongManager and GuitarChordManager against a local HTTP server process that StandIn
 * starts and whose address it writes into the TabSite_url and ChordApi_url settings. Each test
 * starts its own process and kills it on dispose. The guitar test also calls LoadFromApi once more
 * after the process is gone, to check that the loaded shapes survive a failed load.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using nsSongData;
using Song.Model;
using SongDatabase.Services;
using Xunit;

namespace Solberio.Tests
{
    /// <summary>Songs and guitar shapes from the web, read from the stand-in site of stubs/WebStandIn.</summary>
    public class WebTests
    {
        /// <summary>Starts the stand-in on a free port and points both base-address settings at it.</summary>
        sealed class StandIn : IDisposable
        {
            readonly Process process;

            public StandIn()
            {
                // Binding port 0 makes the system pick a free port, which is read and released so
                // the child process can bind it.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                // UseShellExecute must be false for standard output to be redirected; the port is
                // passed as the last argument.
                process = Process.Start(new ProcessStartInfo("mono", "\"" + TestEnvironment.Shipped("WebStandIn.exe") + "\" " + port)
                    { UseShellExecute = false, RedirectStandardOutput = true });
                // The first line of output is taken as the sign that the server is listening; null
                // means the output ended before any line was written.
                if (process.StandardOutput.ReadLine() == null)
                    throw new InvalidOperationException("the stand-in did not start");
                Properties.Settings.Default.TabSite_url = "http://127.0.0.1:" + port + "/";
                Properties.Settings.Default.ChordApi_url = "http://127.0.0.1:" + port + "/api/";
            }

            public void Dispose()
            {
                // WaitForExit after Kill makes sure the process is gone before the next test
                // starts another one.
                process.Kill();
                process.WaitForExit();
            }
        }

        [Fact]
        public void TitleSearchKeepsTheMatchingChordTabsOnly()
        {
            using (new StandIn())
            {
                // Results keep the server's order, and only the two chord tabs whose titles
                // contain "harbor" are returned.
                var found = new NetSongManager().GetSongsByTitle("harbor");
                Assert.Equal(new[] { "The Quiet Tides|Lights Over Harbor", "The Quiet Tides|Harbor Morning" },
                    found.Select(s => s.artist + "|" + s.title));
                // Each link is the site address from the settings followed by the tab's path.
                Assert.Equal(Properties.Settings.Default.TabSite_url + "tabs/1", found[0].link);
                // A search with no match gives an empty list, not null.
                Assert.Empty(new NetSongManager().GetSongsByTitle("no such song"));
            }
        }

        [Fact]
        public void CreateSongFillsTheLyricsAndPlacesTheChords()
        {
            using (new StandIn())
            {
                var manager = new NetSongManager();
                NetSong found = manager.GetSongsByTitle("lights over").Single();
                var song = new SongData(new SongViewParams());
                // The manager writes into the song and chord given here, so it must be initialized
                // before CreateSong.
                manager.Initialize(song, new Chord());
                Assert.True(manager.CreateSong(found.link, found.title, found.artist));
                // The lyrics keep the trailing spaces and blank lines of the page.
                string lyrics = "Lights are low on the harbor\r\nBoats come slowly home\r\n\r\nOver the water     \r\nNobody waits\r\n\r\n";
                Assert.Equal(lyrics, song.Lyrics);
                Assert.Equal("Lights Over Harbor", song.SongInformation.Title);
                Func<string, int> at = text => lyrics.IndexOf(text);
                // Positions are character offsets into the lyrics; the last chord sits on the line
                // break before "Nobody", at the end of the line above.
                Assert.Equal(new[] { at("Lights") + " Db/Db maj", at("are") + " Gb/Bb maj", at("Boats") + " Ab/Ab 7",
                        at("slowly") + " Dd/Dd m", at("Over") + " Ad/Ad m7", at("the water") + " A/Cd sus4", at("\r\nNobody") + " E/E maj" },
                    song.GetChordsInOrder().Select(c => c.Position + " " + c.Note + "/" + c.Bass + " " + c.Symbol));
                // The song, on display parameters read from no file, can be written.
                Assert.NotEmpty(song.ToBytes());
            }
        }

        [Fact]
        public void LoadFromApiReadsEveryRootAndKeepsTheShapesWhenTheServiceIsDown()
        {
            // The manager is created outside the using block so that it can be reloaded after the
            // server process has been killed.
            var manager = new GuitarChordManager();
            using (new StandIn())
                manager.LoadFromApi();
            eNote[] roots = { eNote.C, eNote.Cd, eNote.D, eNote.Eb, eNote.E, eNote.F, eNote.Fd, eNote.G, eNote.Gd, eNote.A, eNote.Bb, eNote.B };
            Func<eNote, string, int> count = (note, symbol) => manager.GetVariationNumber(new Chord { Note = note, Bass = note, Symbol = symbol });
            // Frets are listed in the order of the GuitarString enum, so the E minor shape reads 0
            // 2 2 0 0 0.
            Func<BaseChord, int[]> frets = ch => Enum.GetValues(typeof(GuitarString)).Cast<GuitarString>().Select(s => ch.GuitarStrings[s]).ToArray();
            Assert.All(roots, note => Assert.Equal(new[] { 1, 1 }, new[] { count(note, "maj"), count(note, "m") }));
            Assert.Equal(1, count(eNote.C, "7"));
            Assert.Equal(new[] { 0, 2, 2, 0, 0, 0 }, frets(manager.GetGuitarChord(new Chord { Note = eNote.E, Bass = eNote.E, Symbol = "m" }, 0)));
            // D# is served as x 6 8 8 8 6: moved to position 6, barre on the first fret from a to e2.
            BaseChord dSharp = manager.GetGuitarChord(new Chord { Note = eNote.Dd, Bass = eNote.Dd }, 0);
            Assert.Equal(new[] { -1, 1, 3, 3, 3, 1 }, frets(dSharp));
            Assert.Equal(new[] { 6, 1 }, new[] { dSharp.GuitarPosition, dSharp.MpareGuitarPosition });
            Assert.Equal(new[] { GuitarString.a, GuitarString.e2 }, dSharp.MpareGuitarString);
            // A shape set through the sharp name, from a chord placed in a song, replaces the stored flat entry's.
            var shape = new BaseChord();
            // The chord's Position plays no part in the lookup; the shape is stored under the same
            // entry as E flat.
            Assert.True(manager.SetGuitarChord(new Chord { Note = eNote.Dd, Bass = eNote.Dd, Position = 4 }, 0, shape));
            Assert.Same(shape, manager.GetGuitarChord(new Chord { Note = eNote.Eb, Bass = eNote.Eb }, 0));

            // The server process is gone by now, and the counts below show that the earlier shapes
            // are kept.
            manager.LoadFromApi();
            Assert.All(roots, note => Assert.Equal(new[] { 1, 1 }, new[] { count(note, "maj"), count(note, "m") }));
        }
    }
}
