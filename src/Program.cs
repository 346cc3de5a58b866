/*
 * Shows the zhuce form modally; the process ends when that dialog closes.
 */
using System;
using System.Windows.Forms;

namespace CyroLix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            new zhuce().ShowDialog();
        }
    }
}
