/*
 * Runs Form1 in a single-threaded apartment until its window closes.
 */
using System;
using System.Windows.Forms;

namespace RaldaVo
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
