using System.Windows.Forms;
namespace Quick
{
    partial class Form_Help1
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
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(600, 380);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "■ 使い方\r\n" +
                "1. 「氏名」で検温する人を選びます（空欄のままでも検温できます）。\r\n" +
                "2. 「しきい値」で発熱とみなす体温を選びます（36.0～39.0℃、初期値は37.0℃）。\r\n" +
                "3. 体温計で検温すると、検温値が大きく表示され、下の一覧に No・氏名・検温値・日時・備考 が追加されます。\r\n" +
                "\r\n" +
                "■ 色と効果音\r\n" +
                "・検温値がしきい値以上のときは、画面と行がオレンジ色になり、備考に「発熱:37.0℃以上」のように記録され、警告音が鳴ります。\r\n" +
                "・しきい値未満のときは、画面は通常の色のままで、通常の音が鳴ります。\r\n" +
                "・効果音は「その他」→「効果音の出力」で止められます。\r\n" +
                "\r\n" +
                "■ 再接続\r\n" +
                "・メニューの「再接続」の色が体温計との接続状態を表します。水色は接続中、ピンクは未接続です。\r\n" +
                "・ピンクのときは体温計の電源を入れてから「再接続」を押してください。前に見つかった体温計に接続し直します。\r\n" +
                "\r\n" +
                "■ 全消去\r\n" +
                "・「全消去」を押して「はい」を選ぶと、一覧と保存した検温データをすべて消去します。次の検温は No 1 から始まります。\r\n" +
                "\r\n" +
                "■ 一覧の編集\r\n" +
                "・一覧の「氏名」（20文字まで）と「備考」（25文字まで）は直接書き換えられます。カンマ（,）は入力できません。\r\n" +
                "・備考を入力した行はオレンジ色になります。\r\n" +
                "・行を選んで Delete キーを押すと、その行を削除できます。\r\n";
            // 
            // button_close
            // 
            this.button_close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_close.Location = new System.Drawing.Point(517, 402);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(95, 30);
            this.button_close.TabIndex = 0;
            this.button_close.Text = "閉じる";
            this.button_close.UseVisualStyleBackColor = true;
            // 
            // Form_Help1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_close;
            this.ClientSize = new System.Drawing.Size(624, 441);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.textBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Help1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ヘルプ";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected TextBox textBox1;
        private Button button_close;
    }
}
