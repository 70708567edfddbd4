using System;
using System.IO;
using Common;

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

        public static string Shipped(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }
}
