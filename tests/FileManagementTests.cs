/*
 * Each test gets a fresh temporary folder holding a.txt and b.txt, which the constructor creates
 * and Dispose deletes recursively. AsUser starts a polling timer before calling a FileManagement
 * helper; the helper's modal dialog keeps pumping messages, so the timer's tick runs while the
 * call is blocked. The tick finds the dialog, can type a file name into it, and clicks accept or
 * cancel, after which the helper returns and the test asserts on its result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ZendeDex
{
    // One class, so that the dialogs open one after another.
    public class FileManagementTests : IDisposable
    {
        /// <summary>
        /// A random name keeps separate runs from sharing or deleting each other's files.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public FileManagementTests()
        {
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "a.txt"), "a");
            File.WriteAllText(Path.Combine(folder, "b.txt"), "b");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        // Drives the modal dialog that the call opens as a user would: types fileName into its
        // file-name box, if given, then presses its accept or cancel button.
        private static T AsUser<T>(Func<T> call, string fileName, bool accept)
        {
            // This timer ticks on the UI thread through the message loop, so it polls every 200 ms
            // until the dialog exists.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The newest open form with a cancel button is taken as the dialog; before it
                    // is shown there is none, and the tick simply waits for the next one.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.CancelButton != null);
                    if (dialog == null)
                    {
                        return;
                    }
                    // Stopping first keeps later ticks from clicking on anything else once this
                    // dialog closes.
                    timer.Stop();
                    if (fileName != null)
                    {
                        // The first editable combo box found, searching depth-first, is used as
                        // the file-name box; First throws if there is none.
                        Controls(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                    }
                    ((Button)(accept ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
                };
                timer.Start();
                return call();
            }
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            // Flattens the control tree depth-first, listing each control before its children.
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));
        }

        [Fact]
        public void GetFilePathFromUserReturnsThePickedFile()
        {
            string picked = AsUser(() => FileManagement.GetFilePathFromUser("Text files|*.txt", folder), "a.txt", true);
            Assert.Equal(Path.Combine(folder, "a.txt"), picked);
        }

        [Fact]
        public void GetFolderPathFromUserReturnsThePreselectedFolder()
        {
            string picked = AsUser(() => FileManagement.GetFolderPathFromUser(folder, "Pick a folder"), null, true);
            Assert.Equal(folder, picked);
        }

        [Fact]
        public void GetFileListReturnsEveryPickedFile()
        {
            // Quoted names separated by a space pick both files in a multi-select dialog; sorting
            // makes the assertion independent of the returned order.
            List<string> picked = AsUser(() => FileManagement.GetFileList(null, folder), "\"a.txt\" \"b.txt\"", true);
            Assert.Equal(new[] { Path.Combine(folder, "a.txt"), Path.Combine(folder, "b.txt") }, picked.OrderBy(path => path));
        }

        [Fact]
        public void CancelGivesNull()
        {
            Assert.Null(AsUser(() => FileManagement.GetFilePathFromUser(null, folder), null, false));
            Assert.Null(AsUser(() => FileManagement.GetFolderPathFromUser(folder), null, false));
            Assert.Null(AsUser(() => FileManagement.GetFileList(null, folder), null, false));
        }
    }
}
