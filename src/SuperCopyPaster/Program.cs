using System;
using System.Windows.Forms;

namespace SuperCopyPaster
{
    static class Program
    {
        /// <summary>
        /// The clipboard needs the STA thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainView());
        }
    }
}
