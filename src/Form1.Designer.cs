using System.Windows.Forms;
namespace Quick
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label_keisoku = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_shimei = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_検温値 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_nitizi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_bikou = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comboBox_shimei = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_shikii = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ファイルFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.検温データのインポートIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.検温データのエクスポートSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.印刷toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.終了XToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.設定AToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.氏名リストBToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.再接続RToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.その他EToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.効果音の出力ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ヘルプの表示VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.非接触型体温計Quickの購入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.本アプリの取扱説明書MToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button2 = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label_saisiyu = new System.Windows.Forms.Label();
            this.label_kensuu = new System.Windows.Forms.Label();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_keisoku
            // 
            this.label_keisoku.AutoSize = true;
            this.label_keisoku.Font = new System.Drawing.Font("MS UI Gothic", 72F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_keisoku.ForeColor = System.Drawing.Color.DarkGreen;
            this.label_keisoku.Location = new System.Drawing.Point(425, 114);
            this.label_keisoku.Name = "label_keisoku";
            this.label_keisoku.Size = new System.Drawing.Size(234, 97);
            this.label_keisoku.TabIndex = 2;
            this.label_keisoku.Text = "検温";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_No,
            this.Column_shimei,
            this.Column_検温値,
            this.Column_nitizi,
            this.Column_bikou});
            this.dataGridView1.Location = new System.Drawing.Point(26, 29);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(822, 314);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView1_RowsRemoved);
            // 
            // Column_No
            // 
            this.Column_No.HeaderText = "No";
            this.Column_No.Name = "Column_No";
            this.Column_No.ReadOnly = true;
            this.Column_No.Width = 60;
            // 
            // Column_shimei
            // 
            this.Column_shimei.HeaderText = "氏名";
            this.Column_shimei.MaxInputLength = 20;
            this.Column_shimei.Name = "Column_shimei";
            this.Column_shimei.Width = 210;
            // 
            // Column_検温値
            // 
            this.Column_検温値.HeaderText = "検温値 [℃]";
            this.Column_検温値.Name = "Column_検温値";
            this.Column_検温値.ReadOnly = true;
            // 
            // Column_nitizi
            // 
            this.Column_nitizi.HeaderText = "日時";
            this.Column_nitizi.Name = "Column_nitizi";
            this.Column_nitizi.ReadOnly = true;
            this.Column_nitizi.Width = 150;
            // 
            // Column_bikou
            // 
            this.Column_bikou.HeaderText = "備考";
            this.Column_bikou.MaxInputLength = 25;
            this.Column_bikou.Name = "Column_bikou";
            this.Column_bikou.Width = 250;
            // 
            // comboBox_shimei
            // 
            this.comboBox_shimei.DropDownWidth = 200;
            this.comboBox_shimei.FormattingEnabled = true;
            this.comboBox_shimei.Location = new System.Drawing.Point(92, 14);
            this.comboBox_shimei.Name = "comboBox_shimei";
            this.comboBox_shimei.Size = new System.Drawing.Size(232, 20);
            this.comboBox_shimei.TabIndex = 1;
            this.comboBox_shimei.SelectionChangeCommitted += new System.EventHandler(this.comboBox_shimei_SelectionChangeCommitted);
            this.comboBox_shimei.Click += new System.EventHandler(this.comboBox_shimei_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(51, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "氏名：";
            // 
            // comboBox_shikii
            // 
            this.comboBox_shikii.FormattingEnabled = true;
            this.comboBox_shikii.Location = new System.Drawing.Point(728, 14);
            this.comboBox_shikii.Name = "comboBox_shikii";
            this.comboBox_shikii.Size = new System.Drawing.Size(94, 20);
            this.comboBox_shikii.TabIndex = 3;
            this.comboBox_shikii.SelectionChangeCommitted += new System.EventHandler(this.comboBox_shikii_SelectionChangeCommitted);
            this.comboBox_shikii.Click += new System.EventHandler(this.comboBox_shikii_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(671, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "しきい値：";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.comboBox_shimei);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBox_shikii);
            this.panel1.Location = new System.Drawing.Point(23, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(957, 49);
            this.panel1.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(828, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "℃";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ファイルFToolStripMenuItem,
            this.設定AToolStripMenuItem,
            this.再接続RToolStripMenuItem1,
            this.その他EToolStripMenuItem,
            this.ヘルプHToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1008, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // ファイルFToolStripMenuItem
            // 
            this.ファイルFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.検温データのインポートIToolStripMenuItem,
            this.検温データのエクスポートSToolStripMenuItem,
            this.toolStripSeparator1,
            this.印刷toolStripMenuItem,
            this.toolStripSeparator2,
            this.終了XToolStripMenuItem});
            this.ファイルFToolStripMenuItem.Name = "ファイルFToolStripMenuItem";
            this.ファイルFToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.ファイルFToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // 検温データのインポートIToolStripMenuItem
            // 
            this.検温データのインポートIToolStripMenuItem.Name = "検温データのインポートIToolStripMenuItem";
            this.検温データのインポートIToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.検温データのインポートIToolStripMenuItem.Text = "検温データのインポート(&I)";
            this.検温データのインポートIToolStripMenuItem.Click += new System.EventHandler(this.検温データのインポートIToolStripMenuItem_Click);
            // 
            // 検温データのエクスポートSToolStripMenuItem
            // 
            this.検温データのエクスポートSToolStripMenuItem.Name = "検温データのエクスポートSToolStripMenuItem";
            this.検温データのエクスポートSToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.検温データのエクスポートSToolStripMenuItem.Text = "検温データのエクスポート(&O)";
            this.検温データのエクスポートSToolStripMenuItem.Click += new System.EventHandler(this.検温データのエクスポートSToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(201, 6);
            // 
            // 印刷toolStripMenuItem
            // 
            this.印刷toolStripMenuItem.Name = "印刷toolStripMenuItem";
            this.印刷toolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.印刷toolStripMenuItem.Text = "印刷(&P)";
            this.印刷toolStripMenuItem.Click += new System.EventHandler(this.印刷toolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(201, 6);
            // 
            // 終了XToolStripMenuItem
            // 
            this.終了XToolStripMenuItem.Name = "終了XToolStripMenuItem";
            this.終了XToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            this.終了XToolStripMenuItem.Text = "終了(&X)";
            this.終了XToolStripMenuItem.Click += new System.EventHandler(this.終了XToolStripMenuItem_Click);
            // 
            // 設定AToolStripMenuItem
            // 
            this.設定AToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.氏名リストBToolStripMenuItem});
            this.設定AToolStripMenuItem.Name = "設定AToolStripMenuItem";
            this.設定AToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.設定AToolStripMenuItem.Text = "設定(&A)";
            // 
            // 氏名リストBToolStripMenuItem
            // 
            this.氏名リストBToolStripMenuItem.Name = "氏名リストBToolStripMenuItem";
            this.氏名リストBToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.氏名リストBToolStripMenuItem.Text = "氏名リスト(&D)";
            this.氏名リストBToolStripMenuItem.Click += new System.EventHandler(this.氏名リストBToolStripMenuItem_Click);
            // 
            // 再接続RToolStripMenuItem1
            // 
            this.再接続RToolStripMenuItem1.BackColor = System.Drawing.Color.LightPink;
            this.再接続RToolStripMenuItem1.Name = "再接続RToolStripMenuItem1";
            this.再接続RToolStripMenuItem1.Size = new System.Drawing.Size(70, 20);
            this.再接続RToolStripMenuItem1.Text = "再接続(&B)";
            this.再接続RToolStripMenuItem1.Click += new System.EventHandler(this.再接続RToolStripMenuItem1_Click);
            // 
            // その他EToolStripMenuItem
            // 
            this.その他EToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.効果音の出力ToolStripMenuItem});
            this.その他EToolStripMenuItem.Name = "その他EToolStripMenuItem";
            this.その他EToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.その他EToolStripMenuItem.Text = "その他(&C)";
            // 
            // 効果音の出力ToolStripMenuItem
            // 
            this.効果音の出力ToolStripMenuItem.Checked = true;
            this.効果音の出力ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.効果音の出力ToolStripMenuItem.Name = "効果音の出力ToolStripMenuItem";
            this.効果音の出力ToolStripMenuItem.Size = new System.Drawing.Size(158, 22);
            this.効果音の出力ToolStripMenuItem.Text = "効果音の出力(&E)";
            this.効果音の出力ToolStripMenuItem.CheckedChanged += new System.EventHandler(this.効果音の出力ToolStripMenuItem_CheckedChanged);
            this.効果音の出力ToolStripMenuItem.Click += new System.EventHandler(this.効果音の出力ToolStripMenuItem_Click);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ヘルプの表示VToolStripMenuItem,
            this.非接触型体温計Quickの購入ToolStripMenuItem,
            this.本アプリの取扱説明書MToolStripMenuItem});
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // ヘルプの表示VToolStripMenuItem
            // 
            this.ヘルプの表示VToolStripMenuItem.Name = "ヘルプの表示VToolStripMenuItem";
            this.ヘルプの表示VToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.ヘルプの表示VToolStripMenuItem.Text = "ヘルプの表示(&V)";
            this.ヘルプの表示VToolStripMenuItem.Click += new System.EventHandler(this.ヘルプの表示VToolStripMenuItem_Click);
            // 
            // 非接触型体温計Quickの購入ToolStripMenuItem
            // 
            this.非接触型体温計Quickの購入ToolStripMenuItem.Name = "非接触型体温計Quickの購入ToolStripMenuItem";
            this.非接触型体温計Quickの購入ToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.非接触型体温計Quickの購入ToolStripMenuItem.Text = "非接触型体温計 quickの購入(&B)";
            this.非接触型体温計Quickの購入ToolStripMenuItem.Click += new System.EventHandler(this.非接触型体温計Quickの購入ToolStripMenuItem_Click);
            // 
            // 本アプリの取扱説明書MToolStripMenuItem
            // 
            this.本アプリの取扱説明書MToolStripMenuItem.Name = "本アプリの取扱説明書MToolStripMenuItem";
            this.本アプリの取扱説明書MToolStripMenuItem.Size = new System.Drawing.Size(239, 22);
            this.本アプリの取扱説明書MToolStripMenuItem.Text = "本アプリの取扱説明書(&M)";
            this.本アプリの取扱説明書MToolStripMenuItem.Click += new System.EventHandler(this.本アプリの取扱説明書MToolStripMenuItem_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(871, 29);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(69, 43);
            this.button2.TabIndex = 3;
            this.button2.Text = "全消去(&D)";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label_saisiyu);
            this.panel2.Controls.Add(this.label_kensuu);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Location = new System.Drawing.Point(23, 238);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(957, 370);
            this.panel2.TabIndex = 3;
            // 
            // label_saisiyu
            // 
            this.label_saisiyu.AutoSize = true;
            this.label_saisiyu.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_saisiyu.Location = new System.Drawing.Point(440, 8);
            this.label_saisiyu.Name = "label_saisiyu";
            this.label_saisiyu.Size = new System.Drawing.Size(79, 12);
            this.label_saisiyu.TabIndex = 1;
            this.label_saisiyu.Text = "最終更新日時:";
            // 
            // label_kensuu
            // 
            this.label_kensuu.AutoSize = true;
            this.label_kensuu.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_kensuu.Location = new System.Drawing.Point(96, 8);
            this.label_kensuu.Name = "label_kensuu";
            this.label_kensuu.Size = new System.Drawing.Size(29, 12);
            this.label_kensuu.TabIndex = 0;
            this.label_kensuu.Text = "件数";
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 601);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label_keisoku);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "非接触型体温計 quick";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public Label label_keisoku;
        private Label label1;
        private Label label2;
        private Panel panel1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem ファイルFToolStripMenuItem;
        private ToolStripMenuItem 検温データのエクスポートSToolStripMenuItem;
        private ToolStripMenuItem 印刷toolStripMenuItem;
        private ToolStripMenuItem 終了XToolStripMenuItem;
        private ToolStripMenuItem 設定AToolStripMenuItem;
        private ToolStripMenuItem 氏名リストBToolStripMenuItem;
        private ToolStripMenuItem ヘルプHToolStripMenuItem;
        public DataGridView dataGridView1;
        public ComboBox comboBox_shimei;
        public ComboBox comboBox_shikii;
        private Button button2;
        private Panel panel2;
        private Label label3;
        public Label label_kensuu;
        private ToolStripMenuItem 非接触型体温計Quickの購入ToolStripMenuItem;
        private ToolStripMenuItem ヘルプの表示VToolStripMenuItem;
        public Label label_saisiyu;
        private ToolStripMenuItem 検温データのインポートIToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PrintDialog printDialog1;
        private ToolStripMenuItem その他EToolStripMenuItem;
        private DataGridViewTextBoxColumn Column_No;
        private DataGridViewTextBoxColumn Column_shimei;
        private DataGridViewTextBoxColumn Column_検温値;
        private DataGridViewTextBoxColumn Column_nitizi;
        private DataGridViewTextBoxColumn Column_bikou;
        private ToolStripMenuItem 本アプリの取扱説明書MToolStripMenuItem;
        public ToolStripMenuItem 効果音の出力ToolStripMenuItem;
        public ToolStripMenuItem 再接続RToolStripMenuItem1;
    }
}
