/*
 * Entry point that runs the main window on an STA thread, passing it the command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace PriteVik
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new Intf(args));
        }
    }
}
