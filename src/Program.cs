/*
 * Runs a FrmUpgrade form as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace UP2015
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new FrmUpgrade());
        }
    }
}
