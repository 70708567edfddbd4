using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Common;
using Song.Model;
using SongDatabase.Services;

namespace Solberio.Tests
{
    /// <summary>A fresh application folder and song folder for one test.</summary>
    public sealed class TestEnvironment : IDisposable
    {
        public string Root { get; } = Path.Combine(Path.GetTempPath(), "solberio-test-" + Guid.NewGuid().ToString("N"));
        public AppConfiguration Config { get; }
        public string SongFolder => Path.Combine(Root, "Songs");

        public TestEnvironment()
        {
            Directory.CreateDirectory(Path.Combine(Root, "App"));
            Directory.CreateDirectory(SongFolder);
            Config = new AppConfiguration { AppFolder = Path.Combine(Root, "App") };
        }

        /// <summary>The control of that name among the owner's controls, at any depth.</summary>
        public static T Find<T>(Control owner, string name) where T : Control
        {
            Control[] found = owner.Controls.Find(name, true);
            Xunit.Assert.True(found.Length > 0, name + " not found in " + owner.Name);
            return (T)found[0];
        }

        public static string Shipped(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);

        /// <summary>
        /// Deletes the folders and detaches every listener of the static song events: the program's
        /// windows never detach theirs, and one left from an earlier test would act on the next test's
        /// songs (MainForm opens every created song, which takes an undo step).
        /// </summary>
        public void Dispose()
        {
            foreach (Type type in new[] { typeof(SongData), typeof(SongDatabaseX) })
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                        field.SetValue(null, null);
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
