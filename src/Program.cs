/*
 * Starts the Windows Forms app on a single-threaded apartment thread, with visual styles turned on
 * before the main form's message loop runs.
 */
using System;
using System.Windows.Forms;

namespace MangaZip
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
            Application.Run(new MainForm());
        }
    }
}
