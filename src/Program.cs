/*
 * Starts the program by running MainForm until that window closes.
 */
using System;
using System.Windows.Forms;

namespace MSDNKeys
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
