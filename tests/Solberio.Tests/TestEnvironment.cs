using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Common;
using Solberio.Forms;
using Song.Model;
using SongDatabase.Services;
using Xunit;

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

        /// <summary>
        /// Program's container for this folder, seeded and loaded as MainForm.LoadAll loads it: settings
        /// naming the song folder, default display and sheet tags, chord symbols, the library.
        /// </summary>
        public void Services()
        {
            Program.SeedAppFolder(Config);
            Program.BuildServices(Config);
            var settings = Program.GetService<SettingsManager>();
            settings.Load();
            settings.SetString("SongDatabase/SongFolder", SongFolder);
            Program.GetService<SongViewParams>().Load(settings);
            Program.GetService<SheetTagManager>().Load(settings);
            Assert.True(Program.GetService<SymbolManager>().LoadFromFile(Path.Combine(Config.AppFolder, "SymbolLibrary2.ssl")));
            Program.GetService<SongDatabaseX>().Load();
        }

        /// <summary>
        /// The main window as Program.Main makes it, with settings that skip the welcome page and name the
        /// song folder (and the settings given), shown until it shows a song; the shareware reminder's timer is stopped.
        /// </summary>
        public MainForm StartMainForm(string file = "", string settings = "")
        {
            File.WriteAllText(Path.Combine(Config.AppFolder, "config.xml"), "<Settings><General><StartUpPage>False</StartUpPage></General>" +
                "<SongDatabase><SongFolder>" + SongFolder + "</SongFolder></SongDatabase>" + settings + "</Settings>");
            Program.BuildServices(Config);
            MainForm form = Program.CreateMainForm(file);
            Field<System.Windows.Forms.Timer>(form, "timerSharewareRemind").Enabled = false;
            form.Show();
            Pump(() => Program.GetService<SongUiManager>().SongData != null);
            Pump(() => false, 300);
            return form;
        }

        public static void Pump(Func<bool> until, int ms = 15000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>The control of that name among the owner's controls, at any depth.</summary>
        public static T Find<T>(Control owner, string name) where T : Control
        {
            Control[] found = owner.Controls.Find(name, true);
            Assert.True(found.Length > 0, name + " not found in " + owner.Name);
            return (T)found[0];
        }

        /// <summary>The value of the owner's private field, declared by its class or a base class.</summary>
        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
        }

        /// <summary>Clicks the item of the paper editor's open menu, as the user does.</summary>
        public static void Choose(SongViewEditor editor, string item)
        {
            var menu = Field<ContextMenuStrip>(editor, "popUpMenuAction");
            Assert.True(menu.Visible);
            ToolStripItem chosen = menu.Items.Cast<ToolStripItem>().Single(i => i.Text == item);
            menu.Close(ToolStripDropDownCloseReason.ItemClicked);
            chosen.PerformClick();
        }

        public static string Shipped(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);

        /// <summary>
        /// Answers each modal dialog once as it shows (a MessageBox is a form under Mono), from a timer, so
        /// the code under test can block on it: the shareware reminder is cancelled, a MessageBox gets the
        /// given result, any other dialog goes to the answer. Shown lists them as "type: caption".
        /// </summary>
        public sealed class Dialogs : IDisposable
        {
            readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            readonly HashSet<Form> seen = new HashSet<Form>();
            public readonly List<string> Shown = new List<string>();

            public Dialogs(Action<Form> answer = null, DialogResult message = DialogResult.No)
            {
                timer.Tick += (s, e) =>
                {
                    Form[] open;
                    try
                    {
                        open = Application.OpenForms.Cast<Form>().ToArray();
                    }
                    catch (InvalidOperationException)
                    {
                        return; // the splash thread changed the list meanwhile
                    }
                    foreach (Form f in open.Where(f => f.Modal && f.Visible && seen.Add(f)))
                    {
                        Shown.Add(f.GetType().Name + ": " + f.Text);
                        if (f is SharewareRemindForm)
                            f.DialogResult = DialogResult.Cancel;
                        else if (f.GetType().Name == "MessageBoxForm")
                            f.DialogResult = message;
                        else
                            answer?.Invoke(f);
                    }
                };
                timer.Start();
            }

            public void Dispose() => timer.Dispose();
        }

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
