/*
 * Runs FormMain as the main window on an STA thread, with visual styles on and GDI text rendering
 * as default.
 */
using System;
using System.Windows.Forms;

namespace KChecker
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
            Application.Run(new FormMain());
        }
    }
}
