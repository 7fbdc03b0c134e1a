/*
 * Enables visual styles and GDI-based text rendering, then runs the message loop with Form1 as the
 * main form until it closes.
 */
using System;
using System.Windows.Forms;

namespace Quick
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
