// Stand-in for the external report program: a window that lists the sign-in data and the size the main window passed to it.
using System;
using System.Windows.Forms;

namespace priteVikReport
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new Form
            {
                Text = "priteVikReport",
                Controls = { new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Text = string.Join(Environment.NewLine, string.Join(" ", args).Split(new[] { "*|" }, StringSplitOptions.None)) } }
            });
        }
    }
}
