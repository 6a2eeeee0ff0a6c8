/*
 * Starts the application by running PowerAmpDemoGUI as the main form on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace PowerAmpDemoNS
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new PowerAmpDemoGUI());
        }
    }
}
