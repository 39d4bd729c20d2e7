/*
 * Sets up each test like a fresh program start. Start swaps in a new run context, writes an ini
 * file into a new or given directory and starts the program as one user, so a second Start with
 * the same directory sees what the first user stored. The other helpers inspect that store and
 * drive dialogs through UI timers. A timer keeps ticking inside a modal dialog's message loop, so
 * it must be armed before the call that opens the dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ionic.Zip;
using PRILARIX.WelvaVik;
using Xunit;
using static PRILARIX.WelvaVik.Context;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WelvaVik.Tests
{
    /// <summary> Frische Laufzeitdaten und ein eigenes Ablageverzeichnis je Test, gestartet wie Program.Main </summary>
    static class Store
    {
        public const string Ldap = "localhost:10389";      // stubs/ldap/start.sh

        public static string Start(string user, bool split = false, string dir = null, string ldap = Ldap)
        {
            // A new instance made through the non-public constructor discards everything the
            // previous test left in the context.
            typeof(Context).GetField("_context", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Activator.CreateInstance(typeof(Context), true));
            dir = dir ?? Path.Combine(Path.GetTempPath(), "WelvaVikTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            RunContext.IniFileName = Path.Combine(dir, "TLW.ini");
            File.WriteAllLines(RunContext.IniFileName, new[] { "STOREDIR=" + Path.Combine(dir, "store"), "CONTAINERMODE=" + (split ? "1" : "0"), "LDAP=" + ldap });
            Assert.True(Program.Start(new[] { "/USER:" + user }));
            // These are set after Program.Start returns, so from then on both lists live in the
            // test directory, whatever the start assigned.
            RunContext.RecentFilename = Path.Combine(dir, user + "-Recent.lst");
            RunContext.FavFilename = Path.Combine(dir, user + "-Favorites.lst");
            return dir;
        }

        public static string TempFile(string name, string content)
        {
            string fName = Path.Combine(Path.GetTempPath(), "WelvaVikTests", Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(fName));
            File.WriteAllText(fName, content);
            return fName;
        }

        public static bool InContainer(string fileCode)
        {
            // Split mode keeps one file per code in StoreDirCC; otherwise the code is an entry
            // with the data extension inside the TLW zip container.
            if (RunContext.SplitContainerMode) return File.Exists(Path.Combine(RunContext.StoreDirCC, fileCode));
            using (ZipFile zip = ZipFile.Read(Path.Combine(RunContext.StoreDir, DEF.CRYPTOCONTAINERFILETLW)))
                return zip.ContainsEntry(fileCode + DEF.DATEXT);
        }

        public static string UserDir(string user)
        {
            // The folder name is the 32-bit hash of the user name as upper-case hex without
            // padding; a hash of 255, for example, gives "FF".
            return Path.Combine(RunContext.StoreDir, RunContext.GetHashCode32(user).ToString("X"));
        }

        /// <summary> Beantwortet den nächsten Dialog vom Typ T mit answer, sobald er modal angezeigt wird </summary>
        public static void Answer<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // The timer is disposed before answering, so the handler runs only once.
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary> Bestätigt jede Meldung (MessageBox) mit ihrer ersten Schaltfläche (Ja bzw. OK), bis der Timer beendet wird </summary>
        public static Timer ConfirmMessages()
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box != null) box.Controls.OfType<Button>().First().PerformClick();
            };
            timer.Start();
            return timer;
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            // Find searches all nested controls; indexing throws when nothing matches, and with
            // several matches the first one is used.
            return (T)form.Controls.Find(name, true)[0];
        }

        public static ToolStripItem Item(Form form, string name)
        {
            // Tool strip items are not controls, so every ToolStrip in the form's control tree is
            // searched; First throws when no item has the name.
            return AllControls(form).OfType<ToolStrip>().SelectMany(ts => ts.Items.Cast<ToolStripItem>()).First(i => i.Name == name);
        }

        static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }
    }
}
