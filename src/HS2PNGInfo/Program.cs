/*
 * Entry point: runs Localize's static initializer first, then starts visual styles and a message
 * loop around FormMain, which loads any file given on the command line.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace HS2PNGInfo
{
    static class Program
    {
        public const string Version = "1.0.0.8";

        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Localize).TypeHandle);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
