namespace Quick
{
    /// <summary>
    /// 取扱説明書: the window of Form_Help1 with the manual's text.
    /// </summary>
    public partial class Form_Manual : Form_Help1
    {
        public Form_Manual()
        {
            InitializeComponent();
        }
    }
}
