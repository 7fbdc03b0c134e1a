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
        public static readonly System.Drawing.Color Orange = System.Drawing.Color.FromArgb(255, 128, 64);
        public readonly string DataHome;
        public Form1 Form;
        private readonly Thread ui;

        public App(string readings = null, string dataHome = null, string name = null, int interval = 300)
        {
            DataHome = dataHome ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "quick-test-" + Guid.NewGuid())).FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            Environment.SetEnvironmentVariable("BLE_STUB_READINGS", readings == null ? null : WriteFile("readings.txt", readings));
            Environment.SetEnvironmentVariable("BLE_STUB_NAME", name);
            Environment.SetEnvironmentVariable("BLE_STUB_INTERVAL_MS", interval.ToString());
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // A new process starts with no number; Form1_Shown takes it from the saved rows.
            Form1.iDataNo = 0;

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

        public bool Running
        {
            get { return ui.IsAlive; }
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

        /// <summary>
        /// The 再接続 menu's colour: sky blue connected, pink not.
        /// </summary>
        public System.Drawing.Color Reconnect
        {
            get { return Ui(() => Form.再接続RToolStripMenuItem1.BackColor); }
        }

        public T Field<T>(string name)
        {
            return Ui(() => (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form));
        }

        /// <summary>
        /// Runs an action on the UI thread from a timer tick, as a click arrives, without waiting:
        /// it may open a modal dialog. (Under Mono, Application.Run no longer ends once a
        /// BeginInvoke callback has called DoEvents, as the click handlers do.)
        /// </summary>
        public WaitHandle Post(Action action)
        {
            var done = new ManualResetEvent(false);
            Ui(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 1 };
                timer.Tick += (s, e) =>
                {
                    timer.Dispose();
                    action();
                    done.Set();
                };
                timer.Start();
            });
            return done;
        }

        /// <summary>
        /// Clicks a menu item by its text.
        /// </summary>
        public WaitHandle Menu(string text)
        {
            return Post(() => Find(Form.MainMenuStrip.Items, text).PerformClick());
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
        /// Clicks a button of Form1 by its text.
        /// </summary>
        public WaitHandle Button(string text)
        {
            return Post(() => Controls(Form).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick());
        }

        /// <summary>
        /// Waits for a file dialog with this title, types the path as its file name and presses
        /// Open or Save.
        /// </summary>
        public void FileDialog(string title, string path, string button)
        {
            Form dialog = Dialog(title);
            Ui(() =>
            {
                Controls(dialog).First(c => c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Controls(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
            });
        }

        /// <summary>
        /// Adds rows to the grid as a reading or the start does.
        /// </summary>
        public void Rows(params object[][] rows)
        {
            Ui(() => Array.ForEach(rows, Form.AddRow));
        }

        public string[][] Grid()
        {
            return Ui(() => Form.dataGridView1.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray());
        }

        /// <summary>
        /// Waits for a message box with this title, presses the button and returns the message.
        /// </summary>
        public string Answer(string title, string button)
        {
            Form box = Dialog(title);
            return Ui(() =>
            {
                // Mono's message box paints its text itself.
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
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
            Post(Form.Close);
            Answer("確認", "Yes");
            Assert.True(ui.Join(20000), "Form1 did not close");
        }

        public void Dispose()
        {
            if (ui.IsAlive)
            {
                Post(() => { typeof(Form1).GetField("iThroughFormClosingFlag", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, 1); Form.Close(); });
                ui.Join(20000);
            }
        }
    }
}
