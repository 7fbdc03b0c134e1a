using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Quick.Tests
{
    public class MeasuringTests
    {
        [Fact]
        public void ReadingsFromTheThermometerAreShownAndLogged()
        {
            using (var app = new App("00 6F 01 00 FF\n00 7A 01 00 FF\n"))
            {
                Assert.Equal("DEMO用", app.Ui(() => app.Form.label_keisoku.Text));
                Assert.Equal("37.0", app.Ui(() => app.Form.comboBox_shikii.Text));
                Assert.True(app.Ui(() => app.Form.効果音の出力ToolStripMenuItem.Checked));

                App.Eventually(() => app.Ui(() => app.Form.再接続RToolStripMenuItem1.BackColor) == Color.SkyBlue, "connected");
                App.Eventually(() => app.Ui(() => app.Form.dataGridView1.Rows.Count) == 3, "two rows");
                DataGridViewRowCollection rows = app.Form.dataGridView1.Rows;
                Assert.Equal(new object[] { 1, "", "36.7", "" }, app.Ui(() => new[] { rows[0].Cells[0].Value, rows[0].Cells[1].Value, rows[0].Cells[2].Value, rows[0].Cells[4].Value }));
                Assert.Equal(new object[] { 2, "37.8", "発熱:37.0℃以上 " }, app.Ui(() => new[] { rows[1].Cells[0].Value, rows[1].Cells[2].Value, rows[1].Cells[4].Value }));
                Assert.Equal(Color.FromArgb(255, 128, 64), app.Ui(() => rows[1].DefaultCellStyle.BackColor));
                Assert.Equal("37.8 ℃", app.Ui(() => app.Form.label_keisoku.Text));
                Assert.Equal("2件", app.Ui(() => app.Form.label_kensuu.Text));
                Assert.Equal("最終更新日時: " + app.Ui(() => rows[1].Cells[3].Value), app.Ui(() => app.Form.label_saisiyu.Text));
                App.Eventually(() => app.Ui(() => app.Form.再接続RToolStripMenuItem1.BackColor) == Color.LightPink, "disconnected");
                app.Close();
            }
        }
    }
}
