/*
 * Runs one of three pickers chosen by the first argument and prints the outcome. Single-path
 * results are wrapped in a one-item list so that every mode shares one null check and one printing
 * loop. A null list means the user cancelled; "cancelled" is printed and the exit code is still 0.
 */
using System;
using System.Collections.Generic;

namespace ZendeDex
{
    /// <summary>
    /// Example caller: "file", "folder" or "files" picks with the matching helper, optionally
    /// starting in the folder given as the second argument, and prints what was picked.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The Windows Forms dialogs opened by the helpers need the calling thread in a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // With no arguments the mode is empty, which matches no branch and lands in the usage
            // message.
            string mode = args.Length > 0 ? args[0] : "";
            string startingFolder = args.Length > 1 ? args[1] : null;
            List<string> picked;
            if (mode == "file")
            {
                string filePath = FileManagement.GetFilePathFromUser(null, startingFolder);
                picked = filePath == null ? null : new List<string> { filePath };
            }
            else if (mode == "folder")
            {
                string folderPath = FileManagement.GetFolderPathFromUser(startingFolder, "Pick a folder", true);
                picked = folderPath == null ? null : new List<string> { folderPath };
            }
            else if (mode == "files")
            {
                picked = FileManagement.GetFileList(null, startingFolder);
            }
            else
            {
                Console.Error.WriteLine("usage: Example file|folder|files [startingFolder]");
                // Exit code 2 sets a bad mode apart from a pick or a cancel, which both return 0.
                return 2;
            }
            if (picked == null)
            {
                Console.WriteLine("cancelled");
                return 0;
            }
            foreach (string path in picked)
            {
                Console.WriteLine(path);
            }
            return 0;
        }
    }
}
