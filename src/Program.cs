/*
 * Replaces a program with the new copy in "tmp.dat": it waits for the process whose id is the
 * first argument to exit, moves "tmp.dat" from the working directory onto the path in the second
 * argument, then starts it.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace LauncherUpdater
{
    class Program
    {
        public static void Main(string[] args)
        {
            int processId = int.Parse(args[0]); // id
            string file = args[1]; // launcher name
            try
            {
                // The process can exit between IsRunning and the second lookup; the catch below
                // handles that ArgumentException.
                if (IsRunning(processId))
                    Process.GetProcessById(processId).WaitForExit();
            }
            catch (ArgumentException)
            {
            }
            // File.Move throws if the destination already exists, so the old file is deleted
            // first.
            File.Delete(file);
            File.Move("tmp.dat", file);
            Process.Start(file);
        }
        public static bool IsRunning(int processId)
        {
            try
            {
                Process.GetProcessById(processId);
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;
        }
    }
}
