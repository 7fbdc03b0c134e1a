/*
 * Drives the thermometer window through App, a test host that feeds the lines it is given as
 * device indications and reports how it reacts. Each line such as "00 6F 01 00 FF" becomes one
 * reading. Its last four bytes are an IEEE 11073 FLOAT: 6F 01 00 gives the mantissa 0x00016F = 367
 * and FF gives the exponent −1, so the reading is 36.7. The tests cover shown and logged readings,
 * reconnecting, refused devices, short indications and the decoder itself.
 */
using System.Drawing;
using System.Linq;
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

                // SkyBlue on the reconnect control means connected and LightPink means
                // disconnected. The host disconnects once its lines run out.
                App.Eventually(() => app.Reconnect == Color.SkyBlue, "connected");
                App.Eventually(() => app.Grid().Length == 2, "two rows");
                string[][] rows = app.Grid();
                Assert.Equal(new[] { "1", "", "36.7", "" }, new[] { rows[0][0], rows[0][1], rows[0][2], rows[0][4] });
                // 00 7A 01 00 FF decodes to 0x017A = 378 × 10^−1 = 37.8. That is above the 37.0
                // threshold, so the row gets the fever note and an orange background. The 36.7 row
                // has neither.
                Assert.Equal(new[] { "2", "37.8", "発熱:37.0℃以上 " }, new[] { rows[1][0], rows[1][2], rows[1][4] });
                Assert.Equal(App.Orange, app.Ui(() => app.Form.dataGridView1.Rows[1].DefaultCellStyle.BackColor));
                Assert.Equal("37.8 ℃", app.Ui(() => app.Form.label_keisoku.Text));
                Assert.Equal("2件", app.Ui(() => app.Form.label_kensuu.Text));
                // Set; which date it shows is the import test's (Saisiyu's DoEvents can log a
                // reading that comes in at once inside the one before, leaving that one's date).
                Assert.Contains(app.Ui(() => app.Form.label_saisiyu.Text), new[] { "最終更新日時: " + rows[0][3], "最終更新日時: " + rows[1][3] });
                App.Eventually(() => app.Reconnect == Color.LightPink, "disconnected after the last reading");
                app.Close();
            }
        }

        [Fact]
        public void ReconnectStartsAgainOnTheSameThermometer()
        {
            using (var app = new App("00 6F 01 00 FF\n00 7A 01 00 FF\n"))
            {
                // Reconnecting is only offered once the first session has logged both rows and
                // dropped.
                App.Eventually(() => app.Grid().Length == 2 && app.Reconnect == Color.LightPink, "first readings, then disconnected");
                app.Menu("再接続(B)");
                App.Eventually(() => app.Reconnect == Color.SkyBlue, "connected again");
                App.Eventually(() => app.Grid().Length == 4 && app.Reconnect == Color.LightPink, "readings again");
                // Row numbers carry on from 3 rather than restarting. The same two readings are
                // logged again.
                Assert.Equal(new[] { "1", "2", "3", "4" }, app.Grid().Select(r => r[0]));
                Assert.Equal(new[] { "36.7", "37.8", "36.7", "37.8" }, app.Grid().Select(r => r[2]));
                app.Close();
            }
        }

        [Fact]
        public void AThermometerWithAnotherNameIsRefusedAndNotReconnected()
        {
            using (var app = new App("00 6F 01 00 FF\n", name: "OTHER"))
            {
                // The service field being set shows the device was found before its name was
                // refused.
                App.Eventually(() => app.Field<object>("HealthThermometerService") != null, "device seen and refused");
                Assert.True(app.Menu("再接続(B)").WaitOne(5000));
                // Allows time for any reconnect to show up before checking that none happened.
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(Color.LightPink, app.Reconnect);
                Assert.Empty(app.Grid());
                Assert.Null(app.Field<object>("sPlayer"));
            }
        }

        [Fact]
        public void ReconnectDoesNothingWhenNoThermometerWasSeen()
        {
            using (var app = new App())
            {
                Assert.True(app.Menu("再接続(B)").WaitOne(5000));
                Assert.Equal(Color.LightPink, app.Reconnect);
                Assert.Null(app.Field<object>("HealthThermometerService"));
            }
        }

        [Fact]
        public void AnIndicationShorterThanFourBytesShowsTheErrorAndCloses()
        {
            using (var app = new App("00 6F\n"))
            {
                // Answer closes the dialog titled エラーメッセージ with OK and returns its text. The
                // window then shuts down.
                Assert.Contains("キャラクタリスティックの取得値が4未満です。", app.Answer("エラーメッセージ", "OK"));
                App.Eventually(() => !app.Running, "closed");
            }
        }

        [Fact]
        public void DecodesIeee11073Float()
        {
            Assert.Equal(36.7f, Common.ConvertToFloat(new byte[] { 0x6F, 0x01, 0x00, 0xFF }, Common.ConvType.IEEE_11073_32bit_float));
            // 0x0E5B = 3675 × 10^−2 = 36.75. In the next case, FF FF D3 is the signed 24-bit value
            // −45, and −45 × 10^−1 = −4.5. In the case after that, 12 × 10^2 = 1200.
            Assert.Equal(36.75f, Common.ConvertToFloat(new byte[] { 0x5B, 0x0E, 0x00, 0xFE }, Common.ConvType.IEEE_11073_32bit_float));
            Assert.Equal(-4.5f, Common.ConvertToFloat(new byte[] { 0xD3, 0xFF, 0xFF, 0xFF }, Common.ConvType.IEEE_11073_32bit_float));
            Assert.Equal(1200f, Common.ConvertToFloat(new byte[] { 0x0C, 0x00, 0x00, 0x02 }, Common.ConvType.IEEE_11073_32bit_float));
            // A 16-bit short id is placed into the Bluetooth base UUID.
            Assert.Equal(new System.Guid("00001809-0000-1000-8000-00805F9B34FB"), Common.CreateFullUUID("1809"));
        }
    }
}
