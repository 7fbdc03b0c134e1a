/*
 * Runs the main window of a temperature log, with rows of number, name, temperature, date-time and
 * note. Load sets up the SQLite connection string and folder. Shown then creates the tables,
 * restores the threshold, the sound setting and the saved rows, and only after that starts a
 * Bluetooth LE watcher; each device the watcher finds is handed to a HealthThermometer object.
 * Every database step opens its own connection from the static strCon and closes it in a finally
 * block. On closing, the grid is written back whole to the maindata table; it can also be imported
 * from or exported to Shift_JIS CSV, or printed 30 rows to a page.
 */
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Media;
using System.Data;
using System.Data.SQLite;
using System.Drawing.Imaging;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Foundation;
using Windows.Devices.Enumeration;
using Windows.Storage.Streams;
using System.Drawing.Printing;
using System.Collections.Generic;

namespace Quick
{
    public partial class Form1 : Form
    {
        #region "変数"

        /// <summary>
        /// Form1_Shown writes this text into the large label in a 26-point font; it stays there
        /// until other code or the closing step replaces the label text.
        /// </summary>
        private const string SUPPLIERS = "DEMO用";
        private const string DOMEIN = "taltano-elec";

        //管理ファイルの格納パス
        private const string MANAGEMENT = @"\SoftHouseArea\taltano-elec\quick\";
        /// <summary>
        /// Form1_Load fills this in before any query runs, and every database step builds a fresh
        /// SQLiteConnection from it. It is static, so it can be read without a Form1 reference.
        /// </summary>
        public static string strCon = "";
        /// <summary>
        /// Number for the next row. Shown sets it to the no of the last stored row plus 1, clearing
        /// the grid resets it to 1, and import sets it to the last imported no plus 1. With an
        /// empty table and the initial 0, it becomes 1.
        /// </summary>
        public static int iDataNo = 0;

        //システム共通メッセージ
        public string strErrMsg = "";

        //対象となるデバイス名
        public const string DEVICE_NAME = "HD30B";

        //体温計のサービス
        private HealthThermometer HealthThermometerService;

        //体温計のサービスUUID
        private const string SERVICE_UUID = "1809";

        //起動待ち時間（ミリ秒）
        private const int BOOT_WAIT = 1000;

        //デバイス情報
        private DeviceInformation DeviceInfoSave;

        //スレーブデバイスのセレクタ情報
        private string strSelector;

        //このフォームだけを閉じるフラグ
        private int iThroughFormClosingFlag;

        /// <summary>
        /// Keeps the player of the sound now playing, so StopSound can stop and dispose it before
        /// the next sound or when the form closes.
        /// </summary>
        private SoundPlayer sPlayer;

        //CSV読み込み用
        private StreamReader sr;

        //CSV書き込み用
        private StreamWriter writer;

        #endregion

        #region "デバイス監視"
        /// <summary>
        /// Static and null until Ble_Start creates it; FormClosed stops it only when it exists.
        /// </summary>
        static DeviceWatcher DeviceWatcher { get; set; } = null;
        #endregion

        #region "form start --------------------------------------------------------"

        public Form1()
        {
            InitializeComponent();
        }

        #endregion

        #region "体温計の操作 -----------------------------------------------------"

        /// <summary>
        /// 処理開始
        /// </summary>
        public void Ble_Start()
        {
            //Watcherの生成
            try
            {
                //Watcherを作る
                strSelector = "(" + GattDeviceService.GetDeviceSelectorFromUuid(Common.CreateFullUUID(SERVICE_UUID)) + ")";
                // The selector is wrapped in parentheses and limits the watcher to device
                // interfaces that expose the GATT service built from SERVICE_UUID, so only such
                // devices reach Watcher_DeviceAdded.
                DeviceWatcher = DeviceInformation.CreateWatcher(strSelector);

                //Watcherイベントを設定する
                DeviceWatcher.Added += Watcher_DeviceAdded;
                // The Added handler is attached before Start, so no early arrival is missed. Any
                // exception here is swallowed; no device is then ever found, and since
                // DeviceInfoSave stays null the reconnect menu does nothing either.
                DeviceWatcher.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// デバイス発見
        /// </summary>
        private void Watcher_DeviceAdded(DeviceWatcher sender, DeviceInformation deviceInfo)
        {
            //再接続用に保存
            DeviceInfoSave = deviceInfo;
            // The watcher raises Added on a background thread rather than the UI thread, so this
            // BOOT_WAIT pause of 1000 ms holds only that thread, and the window keeps responding.
            Thread.Sleep(BOOT_WAIT);
            try
            {
                // Invoke runs the block on the UI thread and waits for it to finish, so the
                // service is swapped where the form's controls live. A previous service is stopped
                // and disposed first, so only one runs at a time. If the form is already gone,
                // Invoke throws and the catch drops the device.
                Invoke(new SetDispDelegate(() =>
                {
                    if (HealthThermometerService != null)
                    {
                        HealthThermometerService.Stop();
                        HealthThermometerService.Dispose();
                    }
                    // HealthThermometer itself refuses a device not named DEVICE_NAME.
                    HealthThermometerService = new HealthThermometer(this, deviceInfo);
                    HealthThermometerService.Start();
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// BLEデバイスと接続する
        /// </summary>
        public void Job_Connect()
        {
            //スレーブデバイスを探す処理起動
            Ble_Start();
        }
        #endregion

        #region "デザイン Event -----------------------------------------------"
        /// <summary>
        /// Form_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Any failure in this setup is swallowed by the catch below, including a failure to
            // create the folder, and the form then goes on loading.
            try
            {
                //管理フォルダが無いと作る
                string strM = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + MANAGEMENT;

                // The database file sits in the MANAGEMENT folder under the user's local
                // application data; Version=3 selects the SQLite 3 format. SQLite creates a
                // missing file on first Open, but not a missing folder, which is why the folder
                // check follows.
                strCon = "Data Source=" + strM + "\\quick01.sqlite;Version=3;";

                if (System.IO.Directory.Exists(strM) == false)
                {
                    System.IO.Directory.CreateDirectory(strM);
                }

                //ラベル
                label_keisoku.Text = "";
                // The count and last-update labels start blank; RowsAdded and RowsRemoved fill
                // them from the grid later.
                label_kensuu.Text = "";
                label_saisiyu.Text = "";

                //データグリッド
                dataGridView1.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The columns are addressed by index: 0 is the number (right-aligned), 2 and 3 are
                // temperature and date-time (centred). Reordering the designer's column list would
                // shift these styles onto other columns.
                dataGridView1.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                //================================================================================================================
                //二重起動チェック
                //プロセス名と同じ名前のプロセスの個数を取得する
                if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
                {
                    // A second copy of the program sees its own process plus the first one, so the
                    // count exceeds 1. Flag 1 lets FormClosing skip both the confirmation and
                    // Db_Save, so this copy exits without writing its empty grid over the stored
                    // rows.
                    iThroughFormClosingFlag = 1;

                    MessageBox.Show("二重起動できません。", "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Calling Close from Load ends the form before it is shown.
                    Close();
                }

            }
            catch
            {
            }
        }
        /// <summary>
        /// Form1_Activate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Form1_Activated(object sender, EventArgs e)
        {
            //氏名リスト
            // The chosen name is chosen again below while the list still holds it.
            string strShimei = Convert.ToString(comboBox_shimei.SelectedItem);
            // The list is rebuilt from the namelist table on every activation, with an empty entry
            // at index 0. The table is created here as well, because Activated can run before
            // Shown creates the other tables.
            comboBox_shimei.Items.Clear();
            comboBox_shimei.Items.Add("");

            //テーブル作成
            SQLiteConnection SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                // "create table if not exists" does nothing once the table is there, so this is
                // safe to run on every activation.
                SQLiteCommand Command1 = new SQLiteCommand("create table if not exists namelist (" +
                                                                                "no int," +
                                                                                "name varchar(44) )", SQL1);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }


            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                // Names are added in ascending no order, after the empty entry.
                SQLiteCommand Command1 = new SQLiteCommand("select * from namelist order by no asc;", SQL1);
                SQLiteDataReader Reader1 = Command1.ExecuteReader();

                while (Reader1.Read())
                {
                    comboBox_shimei.Items.Add((string)Reader1["name"]);
                }
                //リソースの解放
                Reader1.Close();
            }
            finally
            {
                SQL1.Close();
            }

            // DropDownList stops free typing, so only an empty entry or a name from the table can
            // be chosen.
            comboBox_shimei.DropDownStyle = ComboBoxStyle.DropDownList;
            // For example, if nothing was chosen the index is -1 and the box shows nothing; if the
            // chosen name has since been removed from the table, IndexOf returns -1 and the choice
            // is cleared.
            comboBox_shimei.SelectedIndex = strShimei == "" ? -1 : comboBox_shimei.Items.IndexOf(strShimei);
        }

        /// <summary>
        /// Form1_Deactivate
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Deactivate(object sender, EventArgs e)
        {
            // Deactivate hands over to job_Active, which selects and activates this form again.
            job_Active();
        }
        /// <summary>
        /// Form1_Shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Shown(object sender, EventArgs e)
        {
            label_keisoku.ForeColor = Color.DarkBlue;
            // The large label is switched to dark blue in a 26-point font, then centred by hand.
            // Its AutoSize width is already updated for the new text when Left is computed.
            label_keisoku.Font = new Font(label_keisoku.Font.FontFamily, 26f);
            label_keisoku.Text = SUPPLIERS;
            label_keisoku.Left = this.Width / 2 - label_keisoku.Width / 2;
            label_keisoku.Refresh();
            // Resize ignores its sender and arguments, so calling it with nulls just centres the
            // panels and the label once before any real resize happens.
            Form1_Resize(null, null);

            //==============================================================================
            //しきい値
            string s = "";

            //テーブル作成
            SQLiteConnection SQL1 = new SQLiteConnection(strCon);
            // The shikii table keeps a single row holding the index of the chosen threshold in the
            // list built below, not the temperature itself.
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("create table if not exists shikii (" +
                                                                                "no int)", SQL1);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            s = "";
            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("select no from shikii;", SQL1);
                SQLiteDataReader Reader1 = Command1.ExecuteReader();

                while (Reader1.Read())
                {
                    // If the table holds several rows, the last one read wins.
                    s = Convert.ToString(Reader1["no"]);
                }
                //リソースの解放
                Reader1.Close();
            }
            finally
            {
                SQL1.Close();
            }
            if (s == "")
            {
                // Without a stored value, index 10 is used, which is "37.0" in the list below.
                s = "10";
            }

            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                // Delete followed by a single insert leaves exactly one row, so a table that held
                // several rows is reduced to the one read last.
                SQLiteCommand Command1 = new SQLiteCommand("delete from shikii", SQL1);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("insert into shikii values(@no)", SQL1);
                Command1.Parameters.AddWithValue("@no", s);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            // 31 entries from 36.0 to 39.0 in steps of 0.1, so a stored index has to lie between 0
            // and 30.
            comboBox_shikii.Items.Clear();
            comboBox_shikii.Items.Add("36.0");
            comboBox_shikii.Items.Add("36.1");
            comboBox_shikii.Items.Add("36.2");
            comboBox_shikii.Items.Add("36.3");
            comboBox_shikii.Items.Add("36.4");
            comboBox_shikii.Items.Add("36.5");
            comboBox_shikii.Items.Add("36.6");
            comboBox_shikii.Items.Add("36.7");
            comboBox_shikii.Items.Add("36.8");
            comboBox_shikii.Items.Add("36.9");
            comboBox_shikii.Items.Add("37.0");
            comboBox_shikii.Items.Add("37.1");
            comboBox_shikii.Items.Add("37.2");
            comboBox_shikii.Items.Add("37.3");
            comboBox_shikii.Items.Add("37.4");
            comboBox_shikii.Items.Add("37.5");
            comboBox_shikii.Items.Add("37.6");
            comboBox_shikii.Items.Add("37.7");
            comboBox_shikii.Items.Add("37.8");
            comboBox_shikii.Items.Add("37.9");
            comboBox_shikii.Items.Add("38.0");
            comboBox_shikii.Items.Add("38.1");
            comboBox_shikii.Items.Add("38.2");
            comboBox_shikii.Items.Add("38.3");
            comboBox_shikii.Items.Add("38.4");
            comboBox_shikii.Items.Add("38.5");
            comboBox_shikii.Items.Add("38.6");
            comboBox_shikii.Items.Add("38.7");
            comboBox_shikii.Items.Add("38.8");
            comboBox_shikii.Items.Add("38.9");
            comboBox_shikii.Items.Add("39.0");
            comboBox_shikii.DropDownStyle = ComboBoxStyle.DropDownList;
            // The stored text is parsed back to an index; for example, "10" selects "37.0" and
            // "15" selects "37.5".
            comboBox_shikii.SelectedIndex = int.Parse(s);

            //==============================================================================
            //効果音設定
            s = "0";
            // The starting value follows the menu check, which the designer sets on, so on a first
            // run "1" is stored.
            if (効果音の出力ToolStripMenuItem.Checked == true)
            {
                s = "1";
            }
            //テーブル作成
            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("create table if not exists sound (" +
                                                                                "no int)", SQL1);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("select no from sound;", SQL1);
                SQLiteDataReader Reader1 = Command1.ExecuteReader();
                while (Reader1.Read())
                {
                    // A stored row overrides the value taken from the menu.
                    s = Convert.ToString(Reader1["no"]);
                }
                //リソースの解放
                Reader1.Close();
            }
            finally
            {
                SQL1.Close();
            }

            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("delete from sound", SQL1);
                // Same delete-then-insert rewrite as for the threshold, leaving one row.
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("insert into sound values(@no)", SQL1);
                Command1.Parameters.AddWithValue("@no", s);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            // Setting Checked raises CheckedChanged only when the value actually changes. When it
            // does, that handler writes the same value to the sound table, which exists by this
            // point.
            if (s == "0")
            {
                効果音の出力ToolStripMenuItem.Checked = false;
            }
            else
            {
                効果音の出力ToolStripMenuItem.Checked = true;
            }

            //==============================================================================
            //メインデータ
            //テーブル作成
            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                // Db_Save runs the same create statement, so the table exists whichever of the two
                // runs first; the two column lists must be kept the same.
                SQLiteCommand Command1 = new SQLiteCommand("create table if not exists maindata (" +
                                                                                "no int," +
                                                                                "name varchar(44)," +
                                                                                "kenon varchar(8)," +
                                                                                "nitiji varchar(25)," +
                                                                                "bikou varchar(54) )", SQL1);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            //データ表示用
            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                // There is no ORDER BY, so the grid takes the table's own row order, and iDataNo
                // ends up as the no of the last row returned, which is not necessarily the
                // largest.
                SQLiteCommand Command1 = new SQLiteCommand("select * from maindata;", SQL1);
                SQLiteDataReader Reader1 = Command1.ExecuteReader();

                while (Reader1.Read())
                {
                    // AddRow fills the cells before RowsAdded runs, so that handler can already
                    // see the note and colour the row.
                    AddRow(new object[] {
                                                Convert.ToString(Reader1["no"]),
                                                Convert.ToString(Reader1["name"]),
                                                Convert.ToString(Reader1["kenon"]),
                                                Convert.ToString(Reader1["nitiji"]),
                                                Convert.ToString(Reader1["bikou"])
                    });

                    iDataNo = (int)Reader1["no"];
                }
                //リソースの解放
                Reader1.Close();
            }
            finally
            {
                SQL1.Close();
            }
            // For example, a last row with no 7 gives 8. The device watcher starts only after the
            // saved rows are in the grid and the next number is known.
            iDataNo = iDataNo + 1;

            //==============================================================================
            //BLEデバイスと接続する
            Job_Connect();
        }

        /// <summary>
        /// Form1_Resize
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Resize(object sender, EventArgs e)
        {
            // Each element is centred on the form's outer Width, which includes the borders,
            // rather than on the client area.
            panel1.Left = this.Width / 2 - panel1.Width / 2;
            label_keisoku.Left = this.Width / 2 - label_keisoku.Width / 2;

            panel2.Left = this.Width / 2 - panel2.Width / 2;
        }

        /// <summary>
        /// Form1_FormClosing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // DoEvents lets waiting messages be handled before the prompt appears.
            Application.DoEvents();
            // Flag 1 is set by the duplicate-start check and by the error exit; both skip the
            // question and the save.
            if (iThroughFormClosingFlag == 1)
            {
                return;
            }
            DialogResult dlgRst = MessageBox.Show("本当にアプリを終了しますか?",
                                                  "確認",
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Information);
            // Answering No cancels the close, and nothing is saved.
            if (dlgRst == DialogResult.No)
            {
                //キャンセルが選ばれた場合は終了処理をキャンセルする
                e.Cancel = true;
                return;
            }

            label_keisoku.ForeColor = Color.DarkBlue;
            label_keisoku.Font = new Font(label_keisoku.Font.FontFamily, 26f);
            label_keisoku.Text = "終了中です.....";
            label_keisoku.Left = this.Width / 2 - label_keisoku.Width / 2;
            // Refresh paints the message immediately, because Db_Save below holds the UI thread
            // until it finishes.
            label_keisoku.Refresh();

            // Db_Save replaces the whole maindata table with the grid's dated rows.
            Db_Save();

            Application.DoEvents();
        }

        /// <summary>
        /// Form1_FormClosed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after FormClosing has saved. The thermometer service is stopped and disposed,
            // the watcher is stopped so no further device gets attached, and any sound is cut off.
            if (HealthThermometerService != null)
            {
                HealthThermometerService.Stop();
                HealthThermometerService.Dispose();
                HealthThermometerService = null;
            }
            if (DeviceWatcher != null)
            {
                DeviceWatcher.Stop();
            }
            StopSound();
        }

        /// <summary>
        /// データ保存
        /// </summary>
        private void Db_Save()
        {
            //テーブル作成
            SQLiteConnection SQL1 = new SQLiteConnection(strCon);
            // The table is created here too, in case the form closes before Shown has created it.
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("create table if not exists maindata (" +
                                                                    "no int," +
                                                                    "name varchar(44)," +
                                                                    "kenon varchar(8)," +
                                                                    "nitiji varchar(25)," +
                                                                    "bikou varchar(54) )", SQL1);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                // Everything stored is deleted first, and the rows are then inserted again from
                // the grid, so after a full run the table mirrors the grid.
                SQLiteCommand Command1 = new SQLiteCommand("delete from maindata", SQL1);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            foreach (DataGridViewRow r in this.dataGridView1.Rows)
            {
                // Rows with no date cell, including the grid's empty new-row line at the bottom,
                // are left out; the export and the print skip the same rows.
                if (dataGridView1.Rows[r.Index].Cells[3].Value != null)
                {
                    // Each row gets its own connection, opened and closed around a single insert.
                    SQL1 = new SQLiteConnection(strCon);
                    SQL1.Open();
                    try
                    {
                        SQLiteCommand Command1 = new SQLiteCommand("insert into maindata values(@no, @name, @kenon, @nitiji, @bikou)", SQL1);
                        Command1.Parameters.AddWithValue("@no", Convert.ToString(dataGridView1.Rows[r.Index].Cells[0].Value));
                        Command1.Parameters.AddWithValue("@name", Convert.ToString(dataGridView1.Rows[r.Index].Cells[1].Value));
                        Command1.Parameters.AddWithValue("@kenon", Convert.ToString(dataGridView1.Rows[r.Index].Cells[2].Value));
                        Command1.Parameters.AddWithValue("@nitiji", Convert.ToString(dataGridView1.Rows[r.Index].Cells[3].Value));
                        Command1.Parameters.AddWithValue("@bikou", Convert.ToString(dataGridView1.Rows[r.Index].Cells[4].Value));
                        // A failing insert is swallowed by the empty catch, so only that row is
                        // lost and the loop carries on.
                        Command1.ExecuteNonQuery();
                    }
                    catch
                    {

                    }
                    finally
                    {
                        SQL1.Close();
                    }
                }
            }

        }

        /// <summary>
        /// 全消去
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, EventArgs e)
        {
            // The button is disabled while the prompt is open, which blocks a second click.
            button2.Enabled = false;

            // Answering No keeps the numbering and the labels as well as the rows.
            if (D_Del() == DialogResult.Yes)
            {
                // The next row is numbered 1 again.
                iDataNo = 1;
                // Both labels are blanked here, replacing the "0件" that RowsRemoved wrote during
                // the clear.
                label_kensuu.Text = "";
                label_saisiyu.Text = "";
            }

            button2.Enabled = true;
            Application.DoEvents();
        }
        private DialogResult D_Del()
        {
            //全消去
            DialogResult dlgRst = MessageBox.Show("全消去して よろしいですか？",
                                          "確認",
                                           MessageBoxButtons.YesNo,
                                           MessageBoxIcon.Information);
            if (dlgRst == DialogResult.Yes)
            {
                // Clearing the grid raises RowsRemoved, which updates the labels before button2
                // blanks them.
                dataGridView1.Rows.Clear();

                SQLiteConnection SQL1 = new SQLiteConnection(strCon);
                SQL1.Open();
                try
                {
                    // The stored rows are removed immediately, not only when the form closes.
                    SQLiteCommand Command1 = new SQLiteCommand("delete from maindata", SQL1);
                    Command1.ExecuteNonQuery();
                }
                finally
                {
                    SQL1.Close();
                }
            }
            // The answer is returned so the caller knows whether anything was cleared.
            return dlgRst;
        }

        /// <summary>
        /// 氏名リスト変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_shimei_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Committing a name choice calls job_Active, the same step the Click handlers take.
            job_Active();
        }

        /// <summary>
        /// しきい値変更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_shikii_SelectionChangeCommitted(object sender, EventArgs e)
        {
            job_Active();
            // The index (0 to 30) is stored, not the text; for example, picking "37.5" stores
            // "15", which Shown later turns back into the same selection.
            string s = Convert.ToString(comboBox_shikii.SelectedIndex);

            SQLiteConnection SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                // Delete then insert keeps exactly one row; the table was already created by
                // Shown.
                SQLiteCommand Command1 = new SQLiteCommand("delete from shikii", SQL1);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("insert into shikii values(@no)", SQL1);
                Command1.Parameters.AddWithValue("@no", s);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }
        }

        /// <summary>
        /// Adds a row whose values are set before RowsAdded is raised. Mono's Rows.Add(values)
        /// raises RowsAdded first and sets the values after it.
        /// </summary>
        /// <param name="values"></param>
        public void AddRow(object[] values)
        {
            // Cloning RowTemplate gives the new row the grid's own height and style.
            DataGridViewRow row = (DataGridViewRow)dataGridView1.RowTemplate.Clone();
            // CreateCells makes one cell for each column and fills the cells from values in column
            // order.
            row.CreateCells(dataGridView1, values);
            // Rows.Add raises RowsAdded with the cells already filled.
            dataGridView1.Rows.Add(row);
        }

        /// <summary>
        /// dataGridView1_RowsAdded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Convert.ToString turns a null note into "", so only a non-empty note colours the row
            // orange.
            if (Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells[4].Value) != "")
            {
                dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 128, 64);
            }

            // Count - 1 leaves out the empty new-row line at the bottom; three data rows show
            // "3件".
            label_kensuu.Text = (dataGridView1.Rows.Count - 1).ToString() + "件";
            // Saisiyu scans the whole grid on every call, so adding n rows one at a time scans it
            // n times.
            label_saisiyu.Text = Saisiyu();
        }

        /// <summary>
        /// dataGridView1_RowsRemoved
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // The same count, taken after rows are removed, again without the new-row line.
            label_kensuu.Text = (dataGridView1.Rows.Count - 1).ToString() + "件";
            label_saisiyu.Text = Saisiyu();
        }

        /// <summary>
        /// dataGridView1_CellValidating
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            //新しい行のセルが変更されている場合はスキップする
            // An edit is told by the edit mode: Mono never sets IsCurrentCellDirty.
            if (e.RowIndex == dgv.NewRowIndex || !dgv.IsCurrentCellInEditMode)
            {
                return;
            }

            // The orange colour is set as soon as a non-empty note is left, before the
            // unchanged-value check, and it is never removed here.
            if (dgv.Columns[e.ColumnIndex].Name == "Column_bikou")
            {
                if (e.FormattedValue.ToString() != "")
                {
                    dataGridView1.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 128, 64);
                }
            }

            //変更前と同じ場合は、入力チェックを行わない
            if ((dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null ? "" : dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString()) == e.FormattedValue.ToString())
            {
                // A null cell value counts as "" in this comparison, so leaving an empty cell
                // empty does no checking.
                return;
            }

            if (dgv.Columns[e.ColumnIndex].Name == "Column_shimei" || dgv.Columns[e.ColumnIndex].Name == "Column_bikou")
            {
                //変更後、チェック内容がNGの場合はeをキャンセルする
                if (e.FormattedValue.ToString().Contains(","))
                {
                    // Commas are refused in the name and the note because the export joins fields
                    // with commas, and the import rejects any line that does not split into
                    // exactly five. Cancel keeps the cell in edit mode until the value is changed.
                    MessageBox.Show("カンマは入力できません。", "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                }
            }

        }

        /// <summary>
        /// 終了(X)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 終了XToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close goes through FormClosing, with its confirmation and the save.
            Close();
        }

        /// <summary>
        /// 氏名リスト(D)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 氏名リストBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until Form2 is closed; returning to this form raises Activated,
            // which reloads the name list.
            Form2 form2 = new Form2();
            form2.ShowDialog();
            Application.DoEvents();
        }

        /// <summary>
        /// 再接続(B)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 再接続RToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            //二重クリック防止
            再接続RToolStripMenuItem1.Enabled = false;

            // Nothing happens until the watcher has found a device, because DeviceInfoSave is only
            // set in Watcher_DeviceAdded; the device also has to carry the name DEVICE_NAME.
            if (DeviceInfoSave != null)
            {
                if (DeviceInfoSave.Name == DEVICE_NAME)
                {
                    if (効果音の出力ToolStripMenuItem.Checked == true)
                    {
                        StopSound();
                        // The sound file is given by bare name and is looked up relative to the
                        // current directory.
                        PlaySound("button01a.wav");
                    }
                    // This 500 ms pause runs on the UI thread, so the window does not respond
                    // during it.
                    Thread.Sleep(500);

                    if (HealthThermometerService != null)
                    {
                        // The old service is stopped and disposed before a new one is built, so
                        // two services never run together.
                        HealthThermometerService.Stop();        //スレーブ端末同期処理を停止させる
                        HealthThermometerService.Dispose();     //Service情報を解放する
                        HealthThermometerService = null;
                    }
                    HealthThermometerService = null;

                    //黙って再接続
                    //拡張Formオブジェクトを引数とする
                    HealthThermometerService = new HealthThermometer(this, DeviceInfoSave);
                    // The click handler already runs on the UI thread, so no Invoke is needed
                    // here, unlike in Watcher_DeviceAdded.
                    HealthThermometerService.Start();   //スレーブ端末との同期処理を開始させる               
                }
            }
            // The item is enabled again even when nothing was done.
            再接続RToolStripMenuItem1.Enabled = true;

            Application.DoEvents();
        }

        /// <summary>
        /// 効果音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 効果音の出力ToolStripMenuItem_Click(object sender, EventArgs e)
        {

            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            // The designer does not set CheckOnClick, so the click toggles the check by hand; the
            // change raises CheckedChanged, which saves the setting.
            menuItem.Checked = !menuItem.Checked;
            Application.DoEvents();
        }
        /// <summary>
        /// 効果音設定を保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 効果音の出力ToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            // The check state is written as "1" or "0", the same encoding that Shown reads back.
            string s = "";

            if (効果音の出力ToolStripMenuItem.Checked == true)
            {
                s = "1";
            }
            else
            {
                s = "0";
            }

            SQLiteConnection SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("delete from sound", SQL1);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            SQL1 = new SQLiteConnection(strCon);
            SQL1.Open();
            try
            {
                SQLiteCommand Command1 = new SQLiteCommand("insert into sound values(@no)", SQL1);
                Command1.Parameters.AddWithValue("@no", s);
                Command1.ExecuteNonQuery();
            }
            finally
            {
                SQL1.Close();
            }

            // Setting Checked to the value it already has raises no further CheckedChanged, so
            // this handler does not call itself again.
            if (s == "0")
            {
                効果音の出力ToolStripMenuItem.Checked = false;
            }
            else
            {
                効果音の出力ToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// ヘルプ(V)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ヘルプの表示VToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each help-menu item opens its own form modally and returns once it is closed.
            Form_Help1 form = new Form_Help1();
            form.ShowDialog();
            Application.DoEvents();
        }

        /// <summary>
        /// 非接触型体温計の購入(B)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 非接触型体温計Quickの購入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_Web_Taltano form = new Form_Web_Taltano();
            form.ShowDialog();
            Application.DoEvents();
        }

        /// <summary>
        /// 本アプリの取扱説明書(M)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 本アプリの取扱説明書MToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_Manual form = new Form_Manual();
            form.ShowDialog();
            Application.DoEvents();
        }

        /// <summary>
        /// 検温データのインポート(I)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 検温データのインポートIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // F_Inport does the whole import: picking the file, checking it, confirming, and
            // loading it.
            F_Inport();
            Application.DoEvents();
        }

        /// <summary>
        /// インポート
        /// </summary>
        private void F_Inport()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // Presetting "*.csv" as the file name shows only matching files when the dialog opens.
            ofd.FileName = "*.csv";
            ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            //ファイルの種類を設定
            ofd.Filter = "csvファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";

            // FilterIndex counts from 1, so the CSV filter is selected at the start.
            ofd.FilterIndex = 1;
            ofd.Title = "開くファイルを選択してください";

            //ダイアログを閉じる前に現在のディレクトリを復元
            ofd.RestoreDirectory = true;

            //存在しないファイル名が指定されたとき
            ofd.CheckFileExists = true;

            //存在しないパスが指定されたとき
            ofd.CheckPathExists = true;

            //OKボタンがクリックされたとき
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                //ストリームリーダクラスのインスタンス化
                sr = null;
                // S holds one line of the file at a time, in both passes.
                String S = "";
                try
                {

                    //ファイル名はofd.FileName
                    //データをＣＳＶ読み込みで、２次元配列に取り込む reader
                    sr = new StreamReader(ofd.FileName, Encoding.GetEncoding("Shift_JIS"));
                    // The first pass only checks the file and adds nothing, so a bad line anywhere
                    // leaves the grid untouched.
                    while ((S = sr.ReadLine()) != null)
                    {
                        Application.DoEvents();
                        // ReadLine already drops line endings; these two steps remove any stray CR
                        // or LF that is left.
                        S = S.Replace("\r", "");
                        S = S.TrimEnd('\n');           // 改行コード:LFが入っている場合でもこれで対応できるかな
                        string[] SS = S.Split(',');
                        // An empty line splits into a single field and fails this check as well; a
                        // field that contains a comma gives six.
                        if (SS.Length != 5)
                        {
                            if (sr != null)
                            {
                                sr.Close();
                                sr.Dispose();
                            }
                            sr = null;
                            MessageBox.Show("フォーマットエラーです。" + "\n" +
                                            "カンマ数が違います。" + "\n" + "\n" +
                                            ofd.FileName + "\n", "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    // The reader is closed before the prompt, so the file is not held open while
                    // the user decides.
                    sr.Close();
                    sr.Dispose();
                    sr = null;
                }
                catch
                {
                    // Any exception during the first pass leads here, and the message always
                    // assumes the file is open somewhere else.
                    if (sr != null)
                    {
                        sr.Dispose();
                    }
                    sr = null;
                    MessageBox.Show("ファイル読み込みエラーです。" + "\n" + "\n" +
                                    "既に開いている「" + ofd.FileName + "」を一旦閉じてから再度インポートしてください。" + "\n", "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The grid is cleared only after confirmation. Answering No imports nothing and
                // leaves the grid as it is, but the scroll at the end still runs.
                DialogResult dlgRst = MessageBox.Show("全消去して よろしいですか？",
                                                        "確認",
                                                         MessageBoxButtons.YesNo,
                                                         MessageBoxIcon.Information);
                if (dlgRst == DialogResult.Yes)
                {
                    dataGridView1.Rows.Clear();
                    // "0件" is shown until the first RowsAdded replaces it with the real count.
                    label_kensuu.Text = "0件";
                    iDataNo = 0;

                    //ストリームリーダクラスのインスタンス化
                    sr = null;
                    try
                    {
                        //ファイル名はofd.FileName
                        //データをＣＳＶ読み込みで、２次元配列に取り込む reader
                        sr = new StreamReader(ofd.FileName, Encoding.GetEncoding("Shift_JIS"));
                        // The file is read a second time, this time adding every line to the grid.
                        while ((S = sr.ReadLine()) != null)
                        {
                            Application.DoEvents();
                            S = S.Replace("\r", "");
                            S = S.TrimEnd('\n');           // 改行コード:LFが入っている場合でもこれで対応できるかな
                            string[] SS = S.Split(',');
                            // Fields go into the grid as text in column order, and RowsAdded
                            // colours any row that has a note.
                            AddRow(new object[] {
                                                                SS[0],
                                                                SS[1],
                                                                SS[2],
                                                                SS[3],
                                                                SS[4]
                            });
                            // The next number comes from the first field of the last line, plus 1
                            // after the loop. For example, a file ending in "12,..." makes the
                            // next reading 13. A non-numeric first field throws into the catch
                            // below, with earlier lines already added to the grid; the next number
                            // then follows the last one read.
                            iDataNo = int.Parse(SS[0]);
                        }
                        sr.Close();
                        sr.Dispose();
                        sr = null;

                        iDataNo = iDataNo + 1;
                    }
                    catch
                    {
                        iDataNo = iDataNo + 1;
                        if (sr != null)
                        {
                            sr.Dispose();
                        }
                        sr = null;
                        MessageBox.Show("ファイル読み込みエラーです。" + "\n" + "\n" +
                                        "既に開いている「" + ofd.FileName + "」を一旦閉じてから再度インポートしてください。" + "\n", "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                // Scrolls to and selects the last grid row, the empty new-row line, so the newest
                // rows are in view.
                dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.Rows.Count - 1;
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];

            }
        }

        /// <summary>
        /// 検温データのエクスポート(O)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 検温データのエクスポートSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // F_Export builds the CSV from the grid and writes it wherever the user chooses.
            F_Export();
            Application.DoEvents();
        }

        /// <summary>
        /// エクスポート
        /// </summary>
        private void F_Export()
        {

            try
            {
                // Moving the current cell ends any edit in progress, so a cell that is being typed
                // into is committed before the rows are read.
                dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.Rows.Count - 1;
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];

                DateTime dt = DateTime.Now;

                // The suggested name carries the current date and time down to the second, so
                // repeated exports get different names.
                SaveFileDialog sfd = new SaveFileDialog();

                //はじめのファイル名を指定する
                sfd.FileName = "quick検温データ_" + dt.ToString("yyyy年MM月dd日HH時mm分ss秒") + ".csv";
                //[ファイルの種類]に表示される選択肢を指定する
                sfd.Filter = "csvファイル(*.csv)|*.csv|すべてのファイル(*.*)|*.*";
                //[ファイルの種類]ボックスの初期位置

                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

                // FilterIndex counts from 1, so CSV is the type selected at the start.
                sfd.FilterIndex = 1;
                //タイトルを設定する
                sfd.Title = "保存先のファイルを選択してください";
                //ダイアログボックスを閉じる前に現在のディレクトリを復元する
                //ファイルを保存するＤＩＲと違うＤＩＲが指定されることがあるので防止
                sfd.RestoreDirectory = true;
                //既に存在するファイル名を指定したとき警告する
                sfd.OverwritePrompt = true;
                //存在しないパスが指定されたとき警告を表示する
                sfd.CheckPathExists = true;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    //ストリームライタクラスのインスタンス化
                    writer = null;
                    // The whole file is built in memory as a single string before anything is
                    // written.
                    String S = "";
                    foreach (DataGridViewRow r in this.dataGridView1.Rows)
                    {
                        // Rows without a date are skipped, the same rule as Db_Save, so the export
                        // matches what would be saved.
                        if (dataGridView1.Rows[r.Index].Cells[3].Value != null)
                        {
                            // The five cell values are joined by commas, a null becomes empty, and
                            // each line ends with LF only. No quoting is done, which is why commas
                            // are refused when cells are edited.
                            S = S + dataGridView1.Rows[r.Index].Cells[0].Value + "," +
                                    dataGridView1.Rows[r.Index].Cells[1].Value + "," +
                                    dataGridView1.Rows[r.Index].Cells[2].Value + "," +
                                    dataGridView1.Rows[r.Index].Cells[3].Value + "," +
                                    dataGridView1.Rows[r.Index].Cells[4].Value + "\n";
                        }
                        Application.DoEvents();
                    }
                    // The last LF is trimmed, so the file has no empty final line, which the
                    // import would reject as a one-field line.
                    S = S.TrimEnd('\n');

                    try
                    {
                        Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
                        // false overwrites an existing file; Shift_JIS matches the encoding the
                        // import reads.
                        writer = new StreamWriter(sfd.FileName, false, enc);
                        writer.Write(S);
                        writer.Close();
                        writer.Dispose();
                        writer = null;
                        MessageBox.Show(
                            "ファイル出力しました。" + "\n" + "\n" +
                            sfd.FileName, "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.None);

                    }
                    catch
                    {
                        // On a write failure the writer is released and the file name is reported.
                        if (writer != null)
                        {
                            writer.Dispose();
                        }
                        writer = null;
                        MessageBox.Show("ファイル出力エラーです。" + "\n" + "\n" +
                                        sfd.FileName, "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 印刷(P)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 印刷toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // As in the export, moving the current cell to the last row ends any edit in progress
            // before printing.
            dataGridView1.FirstDisplayedScrollingRowIndex = dataGridView1.Rows.Count - 1;
            dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];

            D_Print();
            Application.DoEvents();
        }
        /// <summary>
        /// 印刷
        /// </summary>
        private void D_Print()
        {
            printDialog1.Document = printDocument1;
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                // PrintPage is called once for each page and keeps its place in these fields, so
                // they are reset before each job; dtPrint fixes a single time for every page's
                // footer.
                iPageCnt = 1;
                iLine = 0;
                dtPrint = DateTime.Now;

                try
                {
                    // Print calls printDocument1_PrintPage again for as long as it sets
                    // HasMorePages to true.
                    printDocument1.Print();
                }
                catch
                {
                    MessageBox.Show("印刷エラーです。", "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            }

        }
        /// <summary>
        /// 最終更新日
        /// </summary>
        /// <returns></returns>
        private string Saisiyu()
        {
            string s = "";
            // Collects the date cell of every row that has one.
            List<string> dates = new List<string>();
            foreach (DataGridViewRow r in this.dataGridView1.Rows)
            {
                if (dataGridView1.Rows[r.Index].Cells[3].Value != null)
                {
                    dates.Add(Convert.ToString(dataGridView1.Rows[r.Index].Cells[3].Value));
                }
                Application.DoEvents();
            }
            // Sort uses the current culture's string comparison, so after Reverse the first entry
            // is the largest string. That is the latest time only when the stored date text sorts
            // in time order.
            dates.Sort();
            dates.Reverse();
            // With no dated rows the label stays blank.
            if (dates.Count == 0)
            {
                s = "";
            }
            else
            {
                s = "最終更新日時: " + dates[0];
            }
            return s;
        }
        /// <summary>
        /// Print state carried between PrintPage calls: the page being printed, the index of the
        /// next grid row to look at, and the time shown in every footer.
        /// </summary>
        int iPageCnt = 1;
        int iLine = 0;
        DateTime dtPrint;

        /// <summary>
        /// printDocument1_PrintPage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            //PageCounter
            int k = 1;

            // The positions below are in hundredths of an inch, 0.72 points each. Mono's libgdiplus
            // places text on a printer page in points whatever the PageUnit, so both use points.
            // Each page of a job may get the same Graphics, so the scale starts afresh on every page.
            e.Graphics.PageUnit = GraphicsUnit.Point;
            e.Graphics.ResetTransform();
            // The scale turns hundredths of an inch into points: the right edge at 780 becomes
            // 561.6 points, which is 7.8 inches.
            e.Graphics.ScaleTransform(0.72f, 0.72f);

            //件数
            e.Graphics.DrawString(label_kensuu.Text, new Font("MS Pゴシック", 8), Brushes.Black, 90, 5);
            //最終更新日
            e.Graphics.DrawString(label_saisiyu.Text, new Font("MS Pゴシック", 8), Brushes.Black, 350, 5);

            try
            {
                //罫線

                e.Graphics.DrawLine(new Pen(Color.Black), 40, 25, 780, 25);

                // The header row is drawn at y 35, below the top rule at 25.
                e.Graphics.DrawString("No", new Font("MS Pゴシック", 8), Brushes.Blue, 60, 35);
                e.Graphics.DrawString("氏名", new Font("MS Pゴシック", 8), Brushes.Blue, 109, 35);
                e.Graphics.DrawString("検温値", new Font("MS Pゴシック", 8), Brushes.Blue, 345, 35);
                e.Graphics.DrawString("日時", new Font("MS Pゴシック", 8), Brushes.Blue, 405, 35);
                e.Graphics.DrawString("備考", new Font("MS Pゴシック", 8), Brushes.Blue, 537, 35);

                // The loop runs once per grid row, but the row drawn is chosen by iLine, which
                // carries over between pages. Rows without a date are passed over undrawn, as the
                // save and the export leave them out. iLine stops at the trailing new-row entry,
                // so on the last page the remaining passes draw nothing.
                foreach (DataGridViewRow r in this.dataGridView1.Rows)
                {
                    if (dataGridView1.Rows[iLine].Cells[3].Value != null)
                    {
                        // Row slot k has its top rule at 25 + 35k and its text 10 units lower; for
                        // example, slot 1 has the rule at 60 and the text at 70.
                        e.Graphics.DrawLine(new Pen(Color.Black), 40, 25 + 35 * k, 780, 25 + 35 * k);

                        // The vertical rules run from the top rule down to the current row and are
                        // redrawn longer with each row; the set drawn after the loop closes the
                        // table. The x positions 40, 96, 340, 400, 532 and 780 enclose the five
                        // columns.
                        e.Graphics.DrawLine(new Pen(Color.Black), 40, 25, 40, 25 + 35 * k);
                        e.Graphics.DrawLine(new Pen(Color.Black), 96, 25, 96, 25 + 35 * k);
                        e.Graphics.DrawLine(new Pen(Color.Black), 340, 25, 340, 25 + 35 * k);
                        e.Graphics.DrawLine(new Pen(Color.Black), 400, 25, 400, 25 + 35 * k);
                        e.Graphics.DrawLine(new Pen(Color.Black), 532, 25, 532, 25 + 35 * k);
                        e.Graphics.DrawLine(new Pen(Color.Black), 780, 25, 780, 25 + 35 * k);

                        // The number is right-aligned against x 85 by subtracting its measured
                        // width from 85.
                        e.Graphics.DrawString(Convert.ToString(dataGridView1.Rows[iLine].Cells[0].Value), new Font("MS ゴシック", 9), Brushes.Black, 85f - e.Graphics.MeasureString(Convert.ToString(dataGridView1.Rows[iLine].Cells[0].Value), new Font("MS ゴシック", 9)).Width, 35 + 35 * k);

                        e.Graphics.DrawString(Convert.ToString(dataGridView1.Rows[iLine].Cells[1].Value), new Font("MS Pゴシック", 8), Brushes.Black, 109, 35 + 35 * k);
                        // The unit sign is added to the temperature only on paper; the grid cell
                        // holds the bare value.
                        e.Graphics.DrawString(Convert.ToString(dataGridView1.Rows[iLine].Cells[2].Value) + "℃", new Font("MS Pゴシック", 8), Brushes.Black, 345, 35 + 35 * k);
                        e.Graphics.DrawString(Convert.ToString(dataGridView1.Rows[iLine].Cells[3].Value), new Font("MS Pゴシック", 8), Brushes.Black, 405, 35 + 35 * k);
                        e.Graphics.DrawString(Convert.ToString(dataGridView1.Rows[iLine].Cells[4].Value), new Font("MS Pゴシック", 8), Brushes.Black, 537, 35 + 35 * k);

                        // On the 30th slot, k becomes 31 and iLine moves past this row before the
                        // loop is left, so the next page begins with the following row.
                        if (k >= 30)
                        {
                            k = k + 1;
                            iLine = iLine + 1;
                            break;
                        }
                        iLine = iLine + 1;
                        k = k + 1;
                    }
                    else if (iLine < dataGridView1.Rows.Count - 1)
                    {
                        iLine = iLine + 1;
                    }
                    Application.DoEvents();

                }

                // After the loop k is one past the last slot drawn, so this rule is the bottom
                // edge; a full page ends at 25 + 35 × 31 = 1110, just above the footer at 1115.
                e.Graphics.DrawLine(new Pen(Color.Black), 40, 25 + 35 * k, 780, 25 + 35 * k);

                e.Graphics.DrawLine(new Pen(Color.Black), 40, 25, 40, 25 + 35 * k);
                e.Graphics.DrawLine(new Pen(Color.Black), 96, 25, 96, 25 + 35 * k);
                e.Graphics.DrawLine(new Pen(Color.Black), 340, 25, 340, 25 + 35 * k);
                e.Graphics.DrawLine(new Pen(Color.Black), 400, 25, 400, 25 + 35 * k);
                e.Graphics.DrawLine(new Pen(Color.Black), 532, 25, 532, 25 + 35 * k);
                e.Graphics.DrawLine(new Pen(Color.Black), 780, 25, 780, 25 + 35 * k);

                //ページ
                int i = (dataGridView1.Rows.Count - 1) / 30;
                // The page total is the row count without the new-row line, divided by 30 and
                // rounded up, and at least 1: 61 rows give 3 pages, 30 rows give 1, and 0 rows
                // give 1. Every row counts, dated or not.
                int j = (dataGridView1.Rows.Count - 1) % 30;
                if (i == 0)
                {
                    i = 1;
                }
                else
                {
                    if (j != 0)
                    {
                        i = i + 1;
                    }
                }

                // The footer shows "page / total" near the middle of the page.
                e.Graphics.DrawString(iPageCnt.ToString() + " / " + i.ToString(), new Font("MS Pゴシック", 8), Brushes.Black, 385, 1115);

                // Every page of a job shows the same print time, taken when the job started.
                e.Graphics.DrawString("印刷日時:" + dtPrint.ToString("yyyy/MM/dd HH:mm:ss"), new Font("MS Pゴシック", 8), Brushes.Black, 600, 1115);

                // The job is finished once iLine has reached the index of the trailing new-row
                // line; for example, 30 dated rows leave iLine at 30, which equals Count - 1, so
                // exactly one page is printed.
                if (iLine >= dataGridView1.Rows.Count - 1)
                {
                    e.HasMorePages = false;
                }
                else
                {
                    iPageCnt = iPageCnt + 1;
                    e.HasMorePages = true;
                }
            }
            catch
            {
                // After an error, HasMorePages keeps its default of false, so the job ends on this
                // page.
                MessageBox.Show("印刷エラーです。", "メッセージ", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region "Disp --------------------------------------------------------------" 

        /// <summary>
        /// アプリのエラーメッセージ
        /// </summary>
        public void Job_Disp_ErrorIndication_Nomal()
        {
            try
            {
                // A warning sound is played first when sounds are switched on; the message then
                // includes strErrMsg.
                if (効果音の出力ToolStripMenuItem.Checked == true)
                {
                    StopSound();
                    PlaySound("blip02.wav");
                }
                MessageBox.Show("アプリのエラーです。(" + strErrMsg + ")\n" +
                                "終了します。", "エラーメッセージ", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Flag 1 makes FormClosing skip the question and the save, so the form closes
                // straight away.
                iThroughFormClosingFlag = 1;
                Close();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Parameterless delegate wrapping the block that Watcher_DeviceAdded passes to Invoke.
        /// </summary>
        private delegate void SetDispDelegate();

        /// <summary>
        /// サウンド開始
        /// </summary>
        /// <param name="waveFile"></param>
        public void PlaySound(String waveFile)
        {
            // Any sound still playing is stopped and disposed before the new one starts.
            if (sPlayer != null)
            {
                StopSound();
            }
            sPlayer = new SoundPlayer(waveFile);
            // Play returns at once while the sound plays in the background; the file name is
            // resolved relative to the current directory.
            sPlayer.Play();
        }

        /// <summary>
        /// サウンド停止
        /// </summary>
        public void StopSound()
        {
            // Safe to call when nothing is playing; afterwards sPlayer is null again.
            if (sPlayer != null)
            {
                sPlayer.Stop();
                sPlayer.Dispose();
                sPlayer = null;
            }
        }
        #endregion

        /// <summary>
        /// アクティベートさせて、メインフォームを閉じないでDBに反映させる
        /// </summary>
        public void job_Active()
        {
            // Selects and activates the form; when activation happens, Form1_Activated reloads the
            // name list.
            base.Select();
            this.Activate();
        }


        private void comboBox_shimei_Click(object sender, EventArgs e)
        {
            // Clicking either combo box first runs job_Active, then lets waiting messages be
            // processed.
            job_Active();
            Application.DoEvents();
        }

        private void comboBox_shikii_Click(object sender, EventArgs e)
        {
            job_Active();
            Application.DoEvents();
        }


    }
}
