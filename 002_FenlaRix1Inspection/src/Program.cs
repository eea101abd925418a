/*
 * Runs Form1 in a single-threaded apartment until its window closes.
 */
using System;
using System.Windows.Forms;

namespace FenlaRix_1_Inspection
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
