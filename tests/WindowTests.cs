/*
 * Checks the secondary windows by opening them from the main menu through App. The name-list grid
 * is edited, and the test confirms what reaches the name box, including after a restart on the
 * same data folder. The help, manual and purchase windows are each opened, their text is read, and
 * they are closed again.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Quick.Tests
{
    public class WindowTests
    {
        private static string Names(App app)
        {
            // The name box lists an empty entry before the saved names. That is why the expected
            // strings start with a comma.
            return app.Ui(() => string.Join(",", app.Form.comboBox_shimei.Items.Cast<string>()));
        }

        private static DataGridView NameList(App app, out Form window)
        {
            app.Menu("氏名リスト(D)");
            Form list = window = app.Dialog("氏名リスト");
            return app.Ui(() => App.Controls(list).OfType<DataGridView>().First());
        }

        [Fact]
        public void NamesSavedInTheNameListComeBackInTheNameBox()
        {
            string dataHome;
            using (var app = new App())
            {
                dataHome = app.DataHome;
                Form window;
                DataGridView grid = NameList(app, out window);
                // The blank row is not kept, so only the two real names reach the name box.
                app.Ui(() => { grid.Rows.Add("山田"); grid.Rows.Add(""); grid.Rows.Add("佐藤"); });
                app.Ui(window.Close);
                App.Eventually(() => Names(app) == ",山田,佐藤", "names in the box");

                grid = NameList(app, out window);
                Assert.Equal(new[] { "山田", "佐藤" }, app.Ui(() => grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value).ToArray()));
                app.Ui(() => grid.Rows.RemoveAt(0));
                // Posted rather than run through Ui. Closing with a comma in the name raises a
                // modal error box, and Answer must be free to dismiss it.
                app.Post(() =>
                {
                    grid.CurrentCell = grid[0, grid.NewRowIndex];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = "鈴木,一郎";
                    grid.NotifyCurrentCellDirty(true);
                    window.Close();
                });
                Assert.Equal("カンマは入力できません。", app.Answer("入力エラー", "OK"));
                // Only the deletion is saved. The name containing a comma is left out.
                App.Eventually(() => Names(app) == ",佐藤", "name deleted, comma refused");
                app.Close();
            }
            // A second host on the same data folder shows that the list was saved to disk.
            using (var app = new App(dataHome: dataHome))
            {
                App.Eventually(() => Names(app) == ",佐藤", "names after a restart");
            }
        }

        [Fact]
        public void HelpManualAndPurchaseWindowsShowTheirText()
        {
            using (var app = new App())
            {
                // Each triple gives the menu item, the dialog title, and text expected in the
                // dialog's only TextBox.
                foreach (string[] window in new[]
                {
                    new[] { "ヘルプの表示(V)", "ヘルプ", "再接続" },
                    new[] { "本アプリの取扱説明書(M)", "取扱説明書", "Shift_JIS" },
                    new[] { "非接触型体温計 quickの購入(B)", "非接触型体温計の購入", "HD30B" },
                })
                {
                    app.Menu(window[0]);
                    Form dialog = app.Dialog(window[1]);
                    Assert.Contains(window[2], app.Ui(() => App.Controls(dialog).OfType<TextBox>().Single().Text));
                    // The click is queued. The loop then waits until the dialog has left the open
                    // forms before the next window is tried.
                    app.Post(() => App.Controls(dialog).OfType<Button>().Single(b => b.Text == "閉じる").PerformClick());
                    App.Eventually(() => app.Ui(() => !Application.OpenForms.Cast<Form>().Contains(dialog)), "closed");
                }
                Assert.True(app.Ui(() => app.Form.Visible));
                app.Close();
            }
        }
    }
}
