namespace Quick
{
    /// <summary>
    /// 非接触型体温計の購入: the window of Form_Help1 with how to get the thermometer.
    /// </summary>
    public partial class Form_Web_Taltano : Form_Help1
    {
        public Form_Web_Taltano()
        {
            InitializeComponent();

            textBox1.Text = "本アプリは、Bluetooth LE で接続する非接触型体温計（デバイス名 " + Form1.DEVICE_NAME + "）に対応しています。\r\n" +
                            "\r\n" +
                            "体温計は販売店でお買い求めください。\r\n" +
                            "お求めの際は、デバイス名が " + Form1.DEVICE_NAME + " であることをご確認ください。\r\n";
        }
    }
}
