/*
 * Drives the file dialog end to end on a temporary folder tree. The constructor builds the tree,
 * points the Desktop at its Docs folder and shows the dialog. Each test then types into the
 * dialog's boxes, clicks grid rows or side items through their protected handlers, and pumps the
 * message loop until the asynchronous listing settles. The helpers read the dialog's private
 * controls by field name, so renaming one of those fields breaks them. Dispose lets the last
 * listing land before it disposes the dialog, then restores the environment variable and deletes
 * the tree.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BelvoTia.IControl;
using DSkin.Controls;
using DSkin.DirectUI;
using Xunit;

namespace BelvoTia.Tests
{
    /// <summary>
    /// Tests in one xUnit collection never run in parallel. That matters here because the
    /// environment variable, the cursor position and the process's open forms are shared by the
    /// whole process.
    /// </summary>
    [Collection("UI")]
    public class FileDialogTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a fresh folder under the temp directory, so no test sees
        /// another's files. Dispose deletes it recursively.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "fd_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds the variable's value from before the constructor changes it, so Dispose can put it
        /// back. If it was null, setting it back to null removes the variable again.
        /// </summary>
        private readonly string desktop = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
        private readonly BelvoTiaFrmFileDialog dialog;

        /// <summary>root: Docs/inner.txt, lib.dll (1536 B), notes.txt (5 B), and the hidden .cache/ and .secret; Docs is the Desktop.</summary>
        public FileDialogTests()
        {
            Directory.CreateDirectory(Path.Combine(root, "Docs"));
            Directory.CreateDirectory(Path.Combine(root, ".cache"));
            File.WriteAllText(Path.Combine(root, "Docs", "inner.txt"), "");
            File.WriteAllBytes(Path.Combine(root, "lib.dll"), new byte[1536]);
            File.WriteAllText(Path.Combine(root, "notes.txt"), "hello");
            File.WriteAllText(Path.Combine(root, ".secret"), "");
            // Mono takes the Desktop folder from XDG_DESKTOP_DIR.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Path.Combine(root, "Docs"));
            // Puts the pointer at the screen corner, outside the dialog, which is placed at
            // 200,200.
            Cursor.Position = new Point(0, 0);
            dialog = new BelvoTiaFrmFileDialog { StartPosition = FormStartPosition.Manual, Location = new Point(200, 200) };
            dialog.Show();
            // Lets the Load handler run, so the first listing has started before any test body
            // runs.
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Each listing is handed back to the UI thread by a worker thread: let the last one land.
            Ui.Pump(() => false, 200);
            dialog.Dispose();
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            // This is a recursive delete. The locked-folder test gives its folder permissions back
            // first, because otherwise this delete would throw.
            Directory.Delete(root, true);
        }

        [Fact]
        public void OpensListsAFolderAndReturnsTheChosenFile()
        {
            // XDG_DESKTOP_DIR now points at Docs, so the dialog opens on Docs and shows that path
            // in the path box.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), dialog.FullPath);
            Assert.Equal(dialog.FullPath, Field<DSkinTextBox>("TxtPath").Text);
            // The first listing, started from Load, is built on the UI thread and takes a click on a file.
            Assert.True(Ui.Pump(() => Names().SequenceEqual(new[] { "上一层", "inner.txt" })));
            // No visual in the list needs a cross-thread invoke, which shows the first rows were
            // created on the UI thread.
            Assert.DoesNotContain(Grid.InnerListBox.Items, v => v.InvokeRequired);
            Click(Row("inner.txt"), false);
            Assert.Equal("inner.txt", Field<DSkinTextBox>("TxtFilePath").Text);

            // Return in the path box lists the typed folder. The pump waits until the worker's
            // rows arrive.
            Enter("TxtPath", root);
            Assert.True(Ui.Pump(() => Names().Contains("notes.txt")));
            // Folders come first after 上一层. The hidden .cache and .secret are never listed, and
            // because the file order isn't fixed, the test sorts the files.
            Assert.Equal(new[] { "上一层", "Docs" }, Names().Take(2));
            Assert.Equal(new[] { "lib.dll", "notes.txt" }, Names().Skip(2).OrderBy(n => n, StringComparer.Ordinal));
            // A folder row has no text in cell 0, the type 文件夹 and an empty size. A file row gets
            // an icon in cell 0 instead.
            Assert.Equal(new[] { "", "文件夹", "" }, Texts(Row("Docs"), 0, 3, 4));
            // 1536 bytes is 1536 / 1024 = 1.5, which shows as 1.50 KB.
            Assert.Equal(new[] { "应用程序扩展", "1.50 KB" }, Texts(Row("lib.dll"), 3, 4));
            Assert.NotNull(Row("lib.dll").Cells[0].BackgroundImage);
            // The date cell shows the file's UTC last write time as yyyy/MM/dd HH:mm. The 5-byte
            // file stays in bytes.
            Assert.Equal(new[] { File.GetLastWriteTimeUtc(Path.Combine(root, "notes.txt")).ToString("yyyy/MM/dd HH:mm"), "TXT 文件", "5 B" },
                Texts(Row("notes.txt"), 2, 3, 4));

            // A click on a file shows its name; 打开 resolves that bare name against FullPath.
            Click(Row("notes.txt"), false);
            Assert.Equal("notes.txt", Field<DSkinTextBox>("TxtFilePath").Text);
            // OnClick is protected, so Ui.Call invokes it. 打开 joins FullPath and the file name
            // with a backslash.
            Ui.Call(Field<DSkinButton>("BtnOk"), "OnClick", EventArgs.Empty);
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(root + "\\notes.txt", dialog.FullName);

            // A folder name in the file-name box opens the folder; 上一层 goes back up.
            Enter("TxtFilePath", "Docs");
            Assert.True(Ui.Pump(() => Names().SequenceEqual(new[] { "上一层", "inner.txt" })));
            // A folder opened from the file-name box is also joined with a backslash, unlike the
            // double-click path further down.
            Assert.Equal(root + "\\Docs", dialog.FullPath);
            // Row 0 is 上一层 in every listing, and a double click on it goes to the parent.
            Click(Grid.Rows[0], true);
            Assert.True(Ui.Pump(() => Names().Contains("notes.txt")));
            Assert.Equal(root, dialog.FullPath);

            // A double click on a folder row builds the path with Path.Combine, so it ends in
            // /Docs.
            Click(Row("Docs"), true);
            Assert.True(Ui.Pump(() => Names().SequenceEqual(new[] { "上一层", "inner.txt" })));
            Assert.Equal(Path.Combine(root, "Docs"), dialog.FullPath);
            // The listing's paths have "/" here: 上一层 still shows the parent.
            Click(Grid.Rows[0], true);
            Assert.True(Ui.Pump(() => Names().Contains("notes.txt")));
            Assert.Equal(root, dialog.FullPath);

            Ui.Call(Field<DSkinButton>("dSkinButton1"), "OnClick", EventArgs.Empty);
            Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
        }

        [Fact]
        public void MyComputerShowsOneTilePerReadyDriveOnEveryVisitAndOpensIt()
        {
            // dSkinBaseControl1 holds the drive tiles. Only drives whose DriveInfo.IsReady is true
            // count.
            DSkinBaseControl overview = Field<DSkinBaseControl>("dSkinBaseControl1");
            DriveInfo[] ready = DriveInfo.GetDrives().Where(d => d.IsReady).ToArray();
            // The constructor built the tiles already, the root drive "/" among them here.
            Assert.Equal(ready.Length, overview.DUIControls.Count);
            // Two visits check that coming back to 我的电脑 replaces the tiles instead of adding a
            // second set.
            for (int visit = 0; visit < 2; visit++)
            {
                // The test leaves for 我的文档 first, so the next 我的电脑 click is a fresh visit.
                Ui.Call(SideItem("我的文档"), "OnMouseClick", Ui.Mouse(5, 5));
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), dialog.FullPath);
                Ui.Call(SideItem("我的电脑"), "OnMouseClick", Ui.Mouse(5, 5));
                Assert.True(Ui.Pump(() => overview.Visible));
                // While the overview is shown, FullPath holds the caption itself rather than a
                // file-system path.
                Assert.Equal("我的电脑", dialog.FullPath);
                Assert.Equal(ready.Length, overview.DUIControls.Count);
            }
            DriveInfo first = ready[0];
            // Each tile's Tag is its drive name. Single fails if two tiles share a name.
            DriversItemTemplate tile = overview.DUIControls.OfType<DriversItemTemplate>().Single(t => first.Name.Equals(t.Tag));
            Assert.EndsWith("(" + first.Name.TrimEnd('\\') + ")", tile.DriverName);
            // Other programs write to the drive meanwhile: the used share may have moved by a point.
            Assert.InRange(tile.DriverUsedContent - (100 - (int)((double)first.TotalFreeSpace / first.TotalSize * 100)), -1, 1);

            // A double click on a tile hides the overview and lists that drive.
            Ui.Call(tile, "OnMouseDoubleClick", Ui.Mouse(5, 5, 2));
            Assert.True(Ui.Pump(() => !overview.Visible && Grid.Rows.Count > 0));
            Assert.Equal(first.Name, dialog.FullPath);

            // Up from a path without a deeper separator, or Enter in an empty path box, is the overview again.
            Click(Grid.Rows[0], true);
            Assert.True(Ui.Pump(() => overview.Visible));
            Assert.Equal(ready.Length, overview.DUIControls.Count);
            Enter("TxtPath", root);
            Assert.True(Ui.Pump(() => !overview.Visible && Names().Contains("notes.txt")));
            // An empty path box shows the overview as well.
            Enter("TxtPath", "");
            Assert.True(Ui.Pump(() => overview.Visible));
        }

        [Fact]
        public void FileNamesAndPathsEndTheDialogOnlyWhenTheyNameAFile()
        {
            // OpenPath lists a folder directly, without going through the path box.
            dialog.OpenPath(root);
            Assert.True(Ui.Pump(() => Names().Contains("notes.txt")));
            // A blank name and a missing file both leave the dialog open and FullName empty.
            Enter("TxtFilePath", "  ");
            Enter("TxtFilePath", "missing.txt");
            Assert.Equal(DialogResult.None, dialog.DialogResult);
            Assert.Equal("", dialog.FullName);

            // A full file path typed in the path box ends the dialog with OK at once.
            Enter("TxtPath", Path.Combine(root, "lib.dll"));
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(Path.Combine(root, "lib.dll"), dialog.FullName);

            // Reset here, because the previous step left OK set.
            dialog.DialogResult = DialogResult.None;
            // A double click on a file row also ends with OK, and it copies the name into the
            // file-name box.
            Click(Row("notes.txt"), true);
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.Equal(Path.Combine(root, "notes.txt"), dialog.FullName);
            Assert.Equal("notes.txt", Field<DSkinTextBox>("TxtFilePath").Text);
        }

        [DllImport("libc")]
        private static extern int chmod(string path, int mode);

        /// <summary>Sets this thread's file-system user; for root that also drops the right to read every folder.</summary>
        [DllImport("libc")]
        private static extern int setfsuid(int uid);

        [Fact]
        public void AFolderThatCannotBeReadIsReportedAndTheListingStays()
        {
            string locked = Path.Combine(root, "Locked");
            Directory.CreateDirectory(locked);
            // Mode 0 removes every permission bit from the folder.
            chmod(locked, 0);
            dialog.OpenPath(root);
            Assert.True(Ui.Pump(() => Names().Contains("Locked")));
            // Mono's message box is a MessageBoxForm keeping its text in msgbox_text.
            string shown = null;
            // The 50 ms timer ticks inside the message box's modal loop. Each tick records the
            // box's text and closes it, so Click can return.
            var closer = new Timer { Interval = 50 };
            closer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                    box.Close();
                }
            };
            closer.Start();
            // The listing runs on this thread, here as the user nobody.
            int user = setfsuid(65534);
            try
            {
                Click(Row("Locked"), true);
                Assert.True(Ui.Pump(() => shown != null));
            }
            finally
            {
                setfsuid(user);
                closer.Dispose();
                chmod(locked, 448); // 0700, so that Dispose can delete it
            }
            // The message names the unreadable folder, and the listing of root is left in place.
            Assert.Contains(locked, shown);
            Assert.Contains("notes.txt", Names());
        }

        [Fact]
        public void FileSizeSwitchesUnitAboveEach1024()
        {
            // The unit switches only above 1024. So 1024 stays 1024 B, and 1048576 = 1024 × 1024
            // is still 1024.00 KB. 5242880 / 1048576 gives 5.00 MB, and 2147483648 / 1024³ gives
            // 2.00 GB.
            Assert.Equal(new[] { "1024 B", "1.50 KB", "1024.00 KB", "5.00 MB", "2.00 GB" },
                new long[] { 1024, 1536, 1048576, 5242880, 2147483648 }.Select(dialog.FileSize));
        }

        /// <summary>
        /// Reads a private instance field of the dialog by name. For an unknown name, GetField
        /// returns null and the GetValue call throws NullReferenceException.
        /// </summary>
        private T Field<T>(string name)
        {
            return (T)typeof(BelvoTiaFrmFileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
        }

        private DSkinGridList Grid
        {
            get { return Field<DSkinGridList>("dSkinGridList1"); }
        }

        /// <summary>
        /// Column 1 holds the name shown for each row, 上一层 included.
        /// </summary>
        private List<string> Names()
        {
            return Grid.Rows.Select(r => r.Cells[1].Text).ToList();
        }

        private DSkinGridListRow Row(string name)
        {
            // First throws if no row has that name, which is why callers pump until the row
            // exists.
            return Grid.Rows.First(r => r.Cells[1].Text == name);
        }

        private static string[] Texts(DSkinGridListRow row, params int[] cells)
        {
            return cells.Select(i => row.Cells[i].Text).ToArray();
        }

        private ExplorerItemTemplate SideItem(string caption)
        {
            return Field<DSkinListBox>("dSkinListBox1").Items.Cast<ExplorerItemTemplate>().First(i => i.Caption == caption);
        }

        /// <summary>A click on the row's visual in the grid's list, in the name column.</summary>
        private void Click(DSkinGridListRow row, bool twice)
        {
            // Each list visual's Tag is its grid row. The point 60,10 lies in the name column, and
            // the click count is 2 for a double click.
            DuiBaseControl visual = Grid.InnerListBox.Items.First(v => v.Tag == row);
            Ui.Call(visual, twice ? "OnMouseDoubleClick" : "OnMouseClick", Ui.Mouse(60, 10, twice ? 2 : 1));
        }

        private void Enter(string box, string text)
        {
            // Sets the text, then sends Return through the protected OnKeyDown, as a user pressing
            // Enter would.
            DSkinTextBox textBox = Field<DSkinTextBox>(box);
            textBox.Text = text;
            Ui.Call(textBox, "OnKeyDown", new KeyEventArgs(Keys.Return));
        }
    }
}
