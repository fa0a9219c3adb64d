// Stand-in for the host program: starts the main form that loads the device plug-in.
using System;
using System.Windows.Forms;

namespace HostStandIn
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormHost());
        }
    }
}
