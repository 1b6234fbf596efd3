using System;
using System.Windows.Forms;
using BizDraw.Controls;

namespace BizDraw.Example
{
    /// <summary>
    /// Hosts the DocumentSpace control in a window. A .bzw file given as the first argument is
    /// opened when the control loads.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "BizDraw";
            form.Size = new System.Drawing.Size(900, 650);
            DocumentSpace space = new DocumentSpace();
            space.Dock = DockStyle.Fill;
            if (args.Length > 0)
            {
                space.documentFileName = args[0];
            }
            form.Controls.Add(space);
            Application.Run(form);
        }
    }
}
