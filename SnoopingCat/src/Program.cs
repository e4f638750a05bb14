using System;
using System.Windows.Forms;
namespace Snooping_Cat
{
    public static class Program
    {
        public static MainForm form;
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            form = new MainForm();
            Application.Run(form);
        }
    }
}
