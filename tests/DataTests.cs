using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Quick.Tests
{
    public class DataTests
    {
        private static readonly Encoding ShiftJis = Encoding.GetEncoding("Shift_JIS");
        /// <summary>
        /// Rows in the grid's column order: No, name, reading, date and time, remark; Row2's remark
        /// has the trailing space that a reading at the threshold gets.
        /// </summary>
        private static readonly object[] Row1 = { 1, "山田", "36.7", "2026/12/01 09:00:00", "" };
        private static readonly object[] Row2 = { 2, "佐藤", "37.8", "2026/12/01 09:05:00", "発熱:37.0℃以上 " };

        /// <summary>
        /// Counts rows in maindata through Form1's own connection string, so it sees the same
        /// database as the running form.
        /// </summary>
        private static long SavedRows()
        {
            using (var connection = new SQLiteConnection(Form1.strCon))
            {
                connection.Open();
                return (long)new SQLiteCommand("select count(*) from maindata", connection).ExecuteScalar();
            }
        }

        /// <summary>
        /// Types a value into a cell of Form1's grid and moves on, as a user does.
        /// </summary>
        private static WaitHandle Type(App app, int column, string text)
        {
            DataGridView grid = app.Form.dataGridView1;
            return app.Post(() =>
            {
                // Moving to row 1 ends the edit, which runs the grid's CellValidating and commit
                // as a user's move would; a row at index 1 must exist.
                grid.CurrentCell = grid[column, 0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = text;
                grid.NotifyCurrentCellDirty(true);
                grid.CurrentCell = grid[0, 1];
            });
        }

        /// <summary>
        /// The single reading waits 3000 ms, so it arrives only after the clear and shows whether
        /// numbering restarted.
        /// </summary>
        [Fact]
        public void ClearAllEmptiesTheGridAndTheTable()
        {
            using (var app = new App("00 6F 01 00 FF\n", interval: 3000))
            {
                app.Rows(Row1, Row2);
                // Numbering stands at 3 so that the No answer can be seen to keep it and the Yes
                // answer to reset it.
                app.Ui(() => Form1.iDataNo = 3);
                WaitHandle clicked = app.Button("全消去(D)");
                // Answering No must leave the rows, the 件 label and the next number untouched.
                app.Answer("確認", "No");
                Assert.True(clicked.WaitOne(5000));
                Assert.Equal(2, app.Grid().Length);
                Assert.Equal("2件", app.Ui(() => app.Form.label_kensuu.Text));
                Assert.Equal(3, Form1.iDataNo);

                app.Button("全消去(D)");
                Assert.Equal("全消去して よろしいですか？", app.Answer("確認", "Yes"));
                App.Eventually(() => app.Ui(() => app.Form.label_kensuu.Text + app.Form.label_saisiyu.Text) == "", "labels emptied after the grid and the table");
                Assert.Empty(app.Grid());
                Assert.Equal(0, SavedRows());
                // Numbered 1 although the counter was 3 before the clear.
                App.Eventually(() => app.Grid().Length == 1, "a reading");
                Assert.Equal("1", app.Grid()[0][0]);
            }
        }

        [Fact]
        public void GridEditsRefuseCommasColourRemarksAndAreSavedOnClose()
        {
            string dataHome;
            using (var app = new App())
            {
                dataHome = app.DataHome;
                app.Rows(Row1);
                // Not waited on: the comma box is modal and holds the posted action until Answer
                // presses OK.
                Type(app, 1, "山田,太郎");
                Assert.Equal("カンマは入力できません。", app.Answer("入力エラー", "OK"));
                // Drops the refused text, so the cell keeps its earlier value before the next
                // edit.
                app.Ui(() => app.Form.dataGridView1.CancelEdit());
                Type(app, 4, "再検温,要");
                Assert.Equal("カンマは入力できません。", app.Answer("入力エラー", "OK"));
                app.Ui(() => app.Form.dataGridView1.CancelEdit());
                Assert.True(Type(app, 4, "再検温").WaitOne(5000));
                Assert.True(Type(app, 1, "山田太郎").WaitOne(5000));
                // Entering a remark is what turns the row orange.
                Assert.Equal(App.Orange, app.Ui(() => app.Form.dataGridView1.Rows[0].DefaultCellStyle.BackColor));
                app.Close();
            }
            using (var app = new App(dataHome: dataHome))
            {
                // The second start reads back both edited cells and the orange colour from what
                // the first close saved.
                Assert.Equal(new[] { "1", "山田太郎", "36.7", "2026/12/01 09:00:00", "再検温" }, app.Grid().Single());
                Assert.Equal(App.Orange, app.Ui(() => app.Form.dataGridView1.Rows[0].DefaultCellStyle.BackColor));
            }
        }

        [Fact]
        public void TheThresholdIsStoredAndReadingsAtItGetTheRemark()
        {
            string dataHome;
            using (var app = new App())
            {
                dataHome = app.DataHome;
                app.Post(() =>
                {
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                    // the protected raiser is called to run the handler that stores the threshold.
                    app.Form.comboBox_shikii.SelectedIndex = 15;
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Form.comboBox_shikii, new object[] { EventArgs.Empty });
                }).WaitOne(5000);
                app.Close();
            }
            // 77 01 00 FF is 375 x 10^-1 = 37.5, exactly the stored threshold, and 76 01 00 FF is
            // 37.4, just below it; only the first gets the remark.
            using (var app = new App("00 77 01 00 FF\n00 76 01 00 FF\n", dataHome))
            {
                Assert.Equal("37.5", app.Ui(() => app.Form.comboBox_shikii.Text));
                App.Eventually(() => app.Grid().Length == 2, "two readings");
                Assert.Equal(new[] { "発熱:37.5℃以上 ", "" }, app.Grid().Select(r => r[4]));
            }
        }

        [Fact]
        public void SoundOffIsStoredAndPlaysNothing()
        {
            string dataHome;
            using (var app = new App())
            {
                dataHome = app.DataHome;
                Assert.True(app.Menu("効果音の出力(E)").WaitOne(5000));
                Assert.False(app.Ui(() => app.Form.効果音の出力ToolStripMenuItem.Checked));
                app.Close();
            }
            using (var app = new App("00 7A 01 00 FF\n", dataHome))
            {
                Assert.False(app.Ui(() => app.Form.効果音の出力ToolStripMenuItem.Checked));
                App.Eventually(() => app.Grid().Length == 1, "a reading");
                // sPlayer stays null after a reading, so no sound player was created while sound
                // is off.
                Assert.Null(app.Field<object>("sPlayer"));
            }
        }

        [Fact]
        public void ExportWritesTheRowsAsShiftJisCsv()
        {
            // With a thermometer connected, as the file dialog must not hang beside it.
            using (var app = new App("00 6F 01 00 FF\n", interval: 60000))
            {
                App.Eventually(() => app.Reconnect == Color.SkyBlue, "connected");
                string path = Path.Combine(app.DataHome, "export.csv");
                app.Rows(Row1, Row2);
                app.Menu("検温データのエクスポート(O)");
                app.FileDialog("保存先のファイルを選択してください", path, "Save");
                Assert.Contains("ファイル出力しました。", app.Answer("メッセージ", "OK"));
                // Lines are joined by \n with no newline after the last one, and an empty remark
                // leaves a trailing comma.
                Assert.Equal("1,山田,36.7,2026/12/01 09:00:00,\n2,佐藤,37.8,2026/12/01 09:05:00,発熱:37.0℃以上 ", File.ReadAllText(path, ShiftJis));
            }
        }

        [Fact]
        public void ImportReplacesTheGridOnlyFromFiveFieldLines()
        {
            using (var app = new App())
            {
                string good = Path.Combine(app.DataHome, "good.csv");
                File.WriteAllText(good, "7,鈴木,36.5,2026/12/02 10:00:00,\r\n8,高橋,38.1,2026/12/01 08:00:00,発熱:37.0℃以上 ", ShiftJis);
                string bad = Path.Combine(app.DataHome, "bad.csv");
                // The second line has only four fields, so the whole file is refused.
                File.WriteAllText(bad, "1,鈴木,36.5,2026/12/02 10:00:00,\n2,高橋,38.1,2026/12/01 08:00:00", ShiftJis);
                app.Rows(Row1);

                app.Menu("検温データのインポート(I)");
                app.FileDialog("開くファイルを選択してください", bad, "Open");
                Assert.Contains("フォーマットエラーです。", app.Answer("メッセージ", "OK"));
                Assert.Equal("山田", app.Grid().Single()[1]);

                app.Menu("検温データのインポート(I)");
                app.FileDialog("開くファイルを選択してください", good, "Open");
                // A good file first asks for the same confirmation as 全消去, since importing
                // replaces the grid.
                Assert.Equal("全消去して よろしいですか？", app.Answer("確認", "Yes"));
                App.Eventually(() => app.Grid().Length == 2, "imported rows");
                Assert.Equal(new[] { "鈴木", "高橋" }, app.Grid().Select(r => r[1]));
                // The highest No in the file is 8, so the next reading gets 9.
                Assert.Equal(9, Form1.iDataNo);
                Assert.Equal("2件", app.Ui(() => app.Form.label_kensuu.Text));
                // The later date, 12/02, is on the first line; the label shows that date, not the
                // last line's.
                Assert.Equal("最終更新日時: 2026/12/02 10:00:00", app.Ui(() => app.Form.label_saisiyu.Text));

                string back = Path.Combine(app.DataHome, "back.csv");
                app.Menu("検温データのエクスポート(O)");
                app.FileDialog("保存先のファイルを選択してください", back, "Save");
                app.Answer("メッセージ", "OK");
                // Exporting the imported rows gives back the file, except that \r\n becomes \n.
                Assert.Equal(File.ReadAllText(good, ShiftJis).Replace("\r", ""), File.ReadAllText(back, ShiftJis));
            }
        }

        [Fact]
        public void ClosingAsksThenSavesTheGridForTheNextStart()
        {
            string dataHome;
            // Two readings, 36.7 and 7A 01 = 378 x 10^-1 = 37.8.
            using (var app = new App("00 6F 01 00 FF\n00 7A 01 00 FF\n"))
            {
                dataHome = app.DataHome;
                App.Eventually(() => app.Grid().Length == 2, "two readings");
                app.Menu("終了(X)");
                // Answering No to the exit question leaves the window open; app.Close then answers
                // Yes.
                Assert.Equal("本当にアプリを終了しますか?", app.Answer("確認", "No"));
                Assert.True(app.Ui(() => app.Form.Visible));
                app.Close();
                Assert.False(app.Running);
            }
            using (var app = new App("00 6F 01 00 FF\n", dataHome))
            {
                // App resets the counter to 0, so the new reading's 3 can come only from the two
                // saved rows.
                Assert.Equal(new[] { "1", "2" }, app.Grid().Select(r => r[0]));
                App.Eventually(() => app.Grid().Length == 3, "a third reading");
                string[] third = app.Grid()[2];
                Assert.Equal(new[] { "3", "36.7" }, new[] { third[0], third[2] });
            }
        }

        [Fact]
        public void PrintsThirtyRowsAPageWithThePageCount()
        {
            // The print dialog's OK writes the output to a PDF file in this folder; the new file
            // is found by comparing the folder's contents before and after.
            string pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            using (var app = new App())
            {
                // The last case has a row with only a name typed in, which has no date.
                foreach (int rows in new[] { 30, 31, 3 })
                {
                    app.Ui(() => app.Form.dataGridView1.Rows.Clear());
                    app.Rows(Enumerable.Range(1, rows).Select(i => new object[] { i, "山田", "36.5", "2026/12/01 09:" + i.ToString("00") + ":00", "" }).ToArray());
                    if (rows == 3)
                    {
                        // A row with only a name and no date; it is counted in the grid, but it
                        // must not appear in the printout.
                        app.Ui(() => app.Form.dataGridView1.Rows.Insert(1, null, "田中"));
                    }
                    string[] before = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs) : new string[0];
                    app.Menu("印刷(P)");
                    Form dialog = app.Dialog("Print");
                    app.Post(() => App.Controls(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick());
                    string pdf = null;
                    App.Eventually(() => (pdf = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Except(before).FirstOrDefault() : null) != null, "a printed PDF in " + pdfs, 60000);
                    // A pause before reading the new file, so that writing it has had time to
                    // finish.
                    Thread.Sleep(1000);
                    string text = PdfText(pdf);
                    // Whole pages, rounded up at 30 rows each: 30 rows give 1 page, 31 give 2 and
                    // 3 give 1.
                    int pages = rows / 30 + (rows % 30 == 0 ? 0 : 1);
                    for (int page = 1; page <= pages; page++)
                    {
                        Assert.Matches(page + @"\s*/\s*" + pages, text);
                    }
                    // pdftotext separates pages with form feeds; each page must carry one 印刷日時
                    // footer.
                    Assert.Equal(pages, text.Split('\f').Count(p => p.Contains("印刷日時:")));
                    Assert.Contains(" " + rows + " ", text);
                    // The printed count is the grid's row count, which in the last case includes
                    // the undated 田中 row and so reads 4件.
                    Assert.Contains(app.Grid().Length + "件", text);
                    Assert.DoesNotContain("田中", text);
                    var footers = Regex.Matches(PdfText(pdf, "-bbox"), @"yMin=""([\d.]+)""[^>]*>印刷日時").Cast<Match>().Select(m => m.Groups[1].Value);
                    Assert.Equal(pages, footers.Count());
                    // Every page's footer starts at the same height, whether the page is full or
                    // not.
                    Assert.Single(footers.Distinct());
                }
            }
        }

        /// <summary>
        /// Runs pdftotext with its output on standard out; -layout keeps the text in place, and
        /// -bbox gives each word's coordinates as markup.
        /// </summary>
        private static string PdfText(string pdf, string options = "-layout")
        {
            var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", options + " \"" + pdf + "\" -") { RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false });
            string text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return text;
        }
    }
}
