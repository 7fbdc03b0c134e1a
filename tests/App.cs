using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Quick;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quick.Tests
{
    /// <summary>
    /// Runs Form1 as Program.Main does, on a UI thread of its own, and answers its dialogs.
    /// Each test gets its own data folder (XDG_DATA_HOME) unless it hands one on.
    /// </summary>
    public sealed class App : IDisposable
    {
        public readonly string DataHome;
        public Form1 Form;
        private readonly Thread ui;

        public App(string readings = null, string dataHome = null, string name = null)
        {
            DataHome = dataHome ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "quick-test-" + Guid.NewGuid())).FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Environment.SetEnvironmentVariable("BLE_STUB_READINGS", readings == null ? null : WriteFile("readings.txt", readings));
            Environment.SetEnvironmentVariable("BLE_STUB_NAME", name);
            Environment.SetEnvironmentVariable("BLE_STUB_INTERVAL_MS", "300");
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            var shown = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Form = new Form1();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(shown.WaitOne(30000), "Form1 was not shown");
            Ui(() => { });
        }

        public string WriteFile(string fileName, string text)
        {
            string path = Path.Combine(DataHome, fileName);
            File.WriteAllText(path, text);
            return path;
        }

        public T Ui<T>(Func<T> f)
        {
            return (T)Form.Invoke(f);
        }

        public void Ui(Action a)
        {
            Form.Invoke(a);
        }

        public T Field<T>(string name)
        {
            return Ui(() => (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form));
        }

        /// <summary>
        /// Clicks a menu item by its text, without waiting: the click may open a modal dialog.
        /// </summary>
        public void Menu(string text)
        {
            Form.BeginInvoke((Action)(() => Find(Form.MainMenuStrip.Items, text).PerformClick()));
        }

        private static ToolStripMenuItem Find(ToolStripItemCollection items, string text)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                ToolStripMenuItem found = item.Text.Replace("&", "") == text ? item : Find(item.DropDownItems, text);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Waits for an open window with this title other than Form1 and returns it.
        /// </summary>
        public Form Dialog(string title)
        {
            Form found = null;
            Eventually(() => (found = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != Form && f.Text == title && f.Visible))) != null, "no window " + title);
            return found;
        }

        /// <summary>
        /// Waits for a message box with this title, returns its text and presses the button.
        /// </summary>
        public string Answer(string title, string button)
        {
            Form box = Dialog(title);
            return Ui(() =>
            {
                string text = string.Join("\n", box.Controls.Cast<Control>().Select(c => c.Text));
                Controls(box).OfType<Button>().First(b => b.Text == button).PerformClick();
                return text;
            });
        }

        public static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }

        public static void Eventually(Func<bool> condition, string what, int ms = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out: " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Closes the window as its close box does and answers 本当にアプリを終了しますか? with はい.
        /// </summary>
        public void Close()
        {
            Form.BeginInvoke((Action)Form.Close);
            Answer("確認", "Yes");
            Assert.True(ui.Join(20000), "Form1 did not close");
        }

        public void Dispose()
        {
            if (ui.IsAlive)
            {
                Form.BeginInvoke((Action)(() => { typeof(Form1).GetField("iThroughFormClosingFlag", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, 1); Form.Close(); }));
                ui.Join(20000);
            }
        }
    }
}
