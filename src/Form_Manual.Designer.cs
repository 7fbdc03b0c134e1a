namespace Quick
{
    partial class Form_Manual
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
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Text = "■ メニュー\r\n" +
                "ファイル\r\n" +
                "・検温データのインポート：CSVファイルを読み込み、一覧をその内容に置き換えます。\r\n" +
                "・検温データのエクスポート：一覧をCSVファイルに書き出します。\r\n" +
                "・印刷：一覧を印刷します。\r\n" +
                "・終了：確認のうえ、一覧を保存してアプリを終了します。\r\n" +
                "設定\r\n" +
                "・氏名リスト：検温する人の氏名を登録・変更・削除します。登録した氏名はメイン画面の「氏名」から選べます。\r\n" +
                "再接続\r\n" +
                "・前に見つかった体温計に接続し直します。水色は接続中、ピンクは未接続です。\r\n" +
                "その他\r\n" +
                "・効果音の出力：検温時などの効果音を鳴らすかどうかを切り替えます。\r\n" +
                "ヘルプ\r\n" +
                "・ヘルプの表示、本アプリの取扱説明書（この画面）、体温計の購入についての案内を表示します。\r\n" +
                "\r\n" +
                "■ CSVファイル\r\n" +
                "・1行に1件、「No,氏名,検温値,日時,備考」の5項目をカンマで区切って書きます。見出し行はありません。\r\n" +
                "・文字コードは Shift_JIS です。\r\n" +
                "・例：1,山田,36.7,2026/12/01 09:00:00,\r\n" +
                "・インポートでは、5項目でない行が1行でもあると「フォーマットエラーです。」と表示され、一覧は変わりません。\r\n" +
                "・確認で「はい」を選ぶと一覧が置き換わり、次の検温は最後の行の No の次の番号になります。\r\n" +
                "\r\n" +
                "■ 印刷\r\n" +
                "・1ページに30行ずつ、件数、最終更新日時、ページ番号（n / m）、印刷日時を付けて印刷します。\r\n" +
                "\r\n" +
                "■ データの保存\r\n" +
                "・氏名リスト、しきい値、効果音の設定は変更したときに保存されます。\r\n" +
                "・一覧（検温データ）はアプリの終了時に保存され、次の起動時に表示されます。\r\n" +
                "\r\n" +
                "■ 対応する体温計\r\n" +
                "・Bluetooth LE で接続する非接触型体温計（デバイス名 HD30B）に対応しています。\r\n" +
                "・アプリを起動すると体温計を探し、見つかると自動で接続します。\r\n";
            // 
            // Form_Manual
            // 
            this.Name = "Form_Manual";
            this.Text = "取扱説明書";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
