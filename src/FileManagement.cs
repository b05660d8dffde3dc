using System;
using System.Linq;
using System.Windows.Forms;

namespace ZendeDex
{
    public static class FileManagement
    {
        /// <summary>
        /// Opens a OpenFileDialog window, prompting the user for file.
        /// Allows the specification of a filter, starting folder, and allows multi-selection
        /// </summary>
        /// <param name="fileTypeFilter">the filter to be used for the dialog, null by default</param>
        /// <param name="startingFolder">the initial folder of the openfiledialog, null by default</param>
        /// <param name="multiSelect">whether user can select multiple files, false by default</param>
        /// <returns>A null string if user selects cancel, or user chosen filename is file chosen by user</returns>
        /// <exception cref="ArgumentException">non-zero, non-ok or cancel response</exception>
        public static string GetFilePathFromUser(string fileTypeFilter = null, string startingFolder = null, bool multiSelect = false)
        {
            string filePath = "";
            // The using block disposes the native dialog even when the throw below is taken.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // A null filter leaves the dialog's default, which shows all files.
                if (fileTypeFilter != null)
                {
                    dialog.Filter = fileTypeFilter;
                }
                if (startingFolder != null)
                {
                    dialog.InitialDirectory = startingFolder;
                }
                dialog.Multiselect = multiSelect;
                // ShowDialog blocks until the user closes the dialog; Windows Forms dialogs expect
                // to be called from an STA UI thread.
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    filePath = dialog.FileName;
                }
                else if (result == DialogResult.Cancel)
                {
                    return null;
                }
                else
                {
                    // Any result other than OK or Cancel is treated as an error, so callers only
                    // ever get a path, null for Cancel, or this exception.
                    throw new System.ArgumentException("Unhandled OpenFileDialog Error", nameof(DialogResult));
                }
            }
            return filePath;
        }
        /// <summary>
        /// Opens a FolderBrowserDialog, with festures such as specified belwo
        /// </summary>
        /// <param name="startingFolder">says which folder to start dialog in, null by default</param>
        /// <param name="description">Description given to users on the dialog, null by default</param>
        /// <param name="showNewFolderButton">Shows new folder button to user, false by default</param>
        public static string GetFolderPathFromUser(string startingFolder = null, string description = null, bool showNewFolderButton = false)
        {
            string folderPath = "";
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // The Desktop root spans the whole shell namespace, so a SelectedPath anywhere on
                // disk can be shown and preselected.
                dialog.RootFolder = Environment.SpecialFolder.Desktop;
                if (startingFolder != null)
                {
                    // Setting SelectedPath before ShowDialog makes the dialog open with this
                    // folder selected.
                    dialog.SelectedPath = startingFolder;
                }
                if (description != null)
                {
                    dialog.Description = description;
                }
                dialog.ShowNewFolderButton = showNewFolderButton;
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    folderPath = dialog.SelectedPath;
                }
                else if (result == DialogResult.Cancel)
                {
                    return null;
                }
                else
                {
                    // Unlike the file pickers, any unexpected folder dialog result is folded into
                    // null, so callers cannot tell it apart from Cancel.
                    return null;
                }
            }
            return folderPath;
        }
        /// <summary>
        /// Same as GetFilePathFromUser, except returns a list, in case multiselect func. is used
        /// </summary>
        /// <returns>A null string if user selects cancel, or user chosen filename is file chosen by user</returns>
        /// <exception cref="ArgumentException">non-zero, non-ok or cancel response</exception>
        public static System.Collections.Generic.List<string> GetFileList(string fileTypeFilter = null, string startingFolder = null, bool multiSelect = false)
        {
            System.Collections.Generic.List<string> filePaths = new System.Collections.Generic.List<string>();
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (fileTypeFilter != null)
                {
                    dialog.Filter = fileTypeFilter;
                }
                if (startingFolder != null)
                {
                    dialog.InitialDirectory = startingFolder;
                }
                // Multiselect is always on here, so the list may hold one or many paths.
                dialog.Multiselect = true;
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // On OK the list holds at least one path, so an empty list is never returned;
                    // null signals Cancel.
                    filePaths = dialog.FileNames.ToList();
                }
                else if (result == DialogResult.Cancel)
                {
                    // Cancel returns null rather than an empty list, so callers must null-check
                    // before iterating.
                    return null;
                }
                else
                {
                    throw new System.ArgumentException("Unhandled OpenFileDialog Error", nameof(DialogResult));
                }
            }
            return filePaths;
        }
    }
}
