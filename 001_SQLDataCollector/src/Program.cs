/*
 * Builds MainForm from the command-line arguments, on an STA thread.
 */
using System;

namespace SQLDataCollector
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            new MainForm(Environment.GetCommandLineArgs());
        }
    }
}
