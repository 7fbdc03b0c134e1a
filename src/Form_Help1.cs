using System.Windows.Forms;

namespace Quick
{
    /// <summary>
    /// ヘルプ: a read-only text and a 閉じる button. Form_Manual and Form_Web_Taltano show their own
    /// text in the same window.
    /// </summary>
    public partial class Form_Help1 : Form
    {
        public Form_Help1()
        {
            InitializeComponent();
        }
    }
}
