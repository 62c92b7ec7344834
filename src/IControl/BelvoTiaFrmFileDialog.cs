/*
 * Implements an open-file dialog as a skinned form. A sidebar, a location combo and drive tiles
 * all call ListUpdate(string) to navigate. That method stores the target in FullPath, which also
 * updates the path box, and queues the parameterless ListUpdate on the UI thread. The queued call
 * reads FullPath and does one of three things: opens a file, shows the drive tiles for the
 * sentinel "我的电脑", or refills the grid with a folder's contents. Picking a file by double-click,
 * OK or Enter stores its full path in FullName and sets DialogResult to OK.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using BelvoTia.IBase;
using BelvoTia.IHelper;

namespace BelvoTia.IControl
{
    /// <summary>
    /// 选择文件
    /// </summary>
    public partial class BelvoTiaFrmFileDialog : FrmBase
    {
        private string _fullPath = "";
        /// <summary>
        /// Current location shared by all navigation: ListUpdate(string) writes it, the
        /// parameterless ListUpdate reads it, and OpenPath and the up-level row resolve against it.
        /// It holds a folder or drive-root path, or the sentinel "我的电脑".
        /// </summary>
        public string FullPath
        {
            get { return _fullPath; }
            set
            {
                _fullPath = value;
                // Mirrored into TxtPath so the path box always shows the current location,
                // including the sentinel.
                TxtPath.Text = _fullPath;
            }
        }
        /// <summary>
        /// Result for the caller: the chosen file's full path, set only just before DialogResult
        /// becomes OK.
        /// </summary>
        public string FullName = "";
        /// <summary>
        /// 本机磁盘驱动
        /// </summary>
        private System.IO.DriveInfo[] Drivers = DriveInfo.GetDrives();
        /// <summary>
        /// 创建MenuItem列表
        /// </summary>
        private string[] ItemName = new string[] { "应用文件夹", "我的文档", "桌面", "我的电脑" };
        /// <summary>
        /// 文件对话框
        /// </summary>
        public BelvoTiaFrmFileDialog()
        {
            // Must come first, because the three builders below add items to controls it creates.
            InitializeComponent();
            CreatMenuItem();
           
            CreatTreeview();
            
            // Builds the drive tiles, which start hidden, and leaves FullPath at the sentinel; the
            // Load handler then moves it to the desktop.
            InitDisksList();
        }
        /// <summary>
        /// 创建快捷菜单
        /// </summary>
        public void CreatMenuItem()
        {
            // Adds one sidebar item per ItemName entry, in array order. The switch matches the
            // exact captions, so a caption with no matching case gets no Tag.
            for (int i = 0; i < this.ItemName.Length; i++)
            {
                ExplorerItemTemplate etItem = new ExplorerItemTemplate();
                etItem.Caption = ItemName[i];
                switch (ItemName[i])
                {
                    case "桌面":
                        etItem.Tag = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                        // Desktop is the only item selected at start, matching the desktop listing
                        // that Load shows.
                        etItem.IsSelected = true;
                        break;
                    case "我的电脑":
                        // The Tag holds the sentinel that ListUpdate checks for, not a path.
                        etItem.Tag = "我的电脑";
                        break;
                    case "我的文档":
                        etItem.Tag = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                        break;
                    case "应用文件夹":
                        etItem.Tag = System.Windows.Forms.Application.StartupPath;
                        break;
                }
                // etItem is declared inside the loop body, so each handler captures its own item.
                // The handler deselects every other item and navigates to this item's Tag.
                etItem.MouseClick += (s, e) =>
                {
                    // Hides the drive tiles; when the Tag is the sentinel, the queued ListUpdate
                    // shows them again.
                    this.dSkinBaseControl1.Visible = false;
                    for (int j = 0; j < dSkinListBox1.Items.Count; j++)
                    {
                        if (dSkinListBox1.Items[j] != etItem)
                        {
                            (dSkinListBox1.Items[j] as ExplorerItemTemplate).IsSelected = false;
                        }
                    }
                    this.ListUpdate((etItem.Tag).ToString());
                };
                this.dSkinListBox1.Items.Add(etItem);
            }
            //使侧边栏完全显示在窗体内
            this.dSkinListBox1.Height = this.dSkinListBox1.Items.Count * 43;
            // With four items the height set above is 4 × 43 = 172 pixels; the items are then
            // re-laid out within it.
            dSkinListBox1.LayoutContent();
        }
        /// <summary>
        /// 创建Treeview树控件
        /// </summary>
        public void CreatTreeview()
        {
            // The location combo gets two labels, the desktop and the sentinel, tagged the same
            // way as the matching sidebar items.
            DuiLabel dLabel = new DuiLabel();
            dLabel.Text = "桌面";
            dLabel.Font = new Font("微软雅黑", 9);
            // Matches each label's width to the combo so the whole row can be clicked.
            dLabel.Width = dSkinComboBox3.Width;
            dLabel.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dLabel.Height = 25;
            dLabel.TextAlign = ContentAlignment.MiddleLeft;
            dLabel.Tag = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            dLabel.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(TvItemMouseClick);
            this.dSkinComboBox3.Items.Add(dLabel);

            DuiLabel dLabel2 = new DuiLabel();
            dLabel2.Text = "我的电脑";
            dLabel2.Font = new Font("微软雅黑", 9);
            dLabel2.Width = dSkinComboBox3.Width;
            dLabel2.Height = 25;
            dLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            dLabel2.TextAlign = ContentAlignment.MiddleLeft;
            dLabel2.Tag = "我的电脑";
            dLabel2.MouseClick += new System.EventHandler<DSkin.DirectUI.DuiMouseEventArgs>(TvItemMouseClick);
            this.dSkinComboBox3.Items.Add(dLabel2);
            dSkinComboBox3.SelectedIndex = 0;
        }
        /// <summary>
        /// 点击树控件结点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TvItemMouseClick(object sender, DuiMouseEventArgs e)
        {
            // Reads the combo's selected entry instead of the sender, so both labels can share
            // this handler.
            ListUpdate((this.dSkinComboBox3.SelectedDuiControl.Tag).ToString());
        }
        /// <summary>
        /// 更新列表显示
        /// </summary>
        /// <param name="newPath">新路径</param>
        private void ListUpdate(string newPath)
        {
            // FullPath must be set before the post because the queued call reads it. If several
            // updates are queued quickly, each one reads whatever FullPath holds when it runs.
            this.FullPath = newPath;
            //开启线程更新界面,防止界面当文件个数很多时会出现假死状态
            Thread thread = new Thread(() =>
                {
                    // The worker thread only hands control back through BeginInvoke, so the
                    // parameterless ListUpdate, and every control it touches, runs on the UI
                    // thread, and the worker does not wait for it.
                    this.BeginInvoke(new MethodInvoker(ListUpdate));
                });
            thread.Start();
        }
        private void ListUpdate()
        {
            // Reads the location once so every branch below acts on the same path.
            string path = FullPath;
            //判断该文件是否存在
            if (File.Exists(path))
            {
                // An existing file is handed to the shell to open, and the listing is not rebuilt.
                Process.Start(path);
                return;
            }
            // Exact match on the sentinel. A path that is neither an existing file, the sentinel
            // nor an existing folder leaves the grid and tiles as they are.
            if (path == "我的电脑")
            {
                InitDisksList();
                // The tile panel fills the same area as the grid and sits above it in z-order, so
                // showing it covers the listing.
                dSkinBaseControl1.Visible = true;
                return;
            }
            //判断该目录是否存在
            if (Directory.Exists(path))
            {
                // Columns are rebuilt for each listing as icon 40, name 200, time 115, type 85 and
                // size 80. Every row below adds its five cells in this order.
                this.dSkinBaseControl1.Visible = false;
                this.dSkinGridList1.Columns.Clear();
                this.dSkinGridList1.Columns.Add(new DSkinGridListColumn() { Name = "", Width = 40 });
                this.dSkinGridList1.Columns.Add(new DSkinGridListColumn() { Name = "名称", Width = 200 });
                this.dSkinGridList1.Columns.Add(new DSkinGridListColumn() { Name = "修改时间", Width = 115 });
                this.dSkinGridList1.Columns.Add(new DSkinGridListColumn() { Name = "类型", Width = 85 });
                this.dSkinGridList1.Columns.Add(new DSkinGridListColumn() { Name = "大小", Width = 80 });
                //获取目录下的所有文件夹
                DirectoryInfo df = new DirectoryInfo(path);
                // Empty defaults; the catch returns before these are ever read.
                DirectoryInfo[] di = new DirectoryInfo[0];
                FileInfo[] fis = new FileInfo[0];
                try
                {
                    di = df.GetDirectories();
                    //获取目录下的所有文件
                    fis = df.GetFiles();
                }
                catch (Exception ex)
                {
                    // A folder that cannot be read, e.g. another user's, is reported and the
                    // listing shown before it stays.
                    MessageBox.Show(ex.Message);
                    return;
                }
                this.dSkinGridList1.Rows.Clear();
                // The first row is always the up-level entry. Its Tag "上一层" is the marker the
                // double-click handler tests for.
                DSkinGridListRow r = new DSkinGridListRow();
                r.Tag = "上一层";
                r.Cells.Add(new DSkinGridListCell() { Text = "" });
                r.Cells.Add(new DSkinGridListCell() { Text = "上一层", DockStyle = System.Windows.Forms.DockStyle.Left });
                r.Cells.Add(new DSkinGridListCell() { Text = "" });
                r.Cells.Add(new DSkinGridListCell() { Text = "" });
                r.Cells.Add(new DSkinGridListCell() { Text = "" });
                this.dSkinGridList1.Rows.Add(r);
                // Folders are listed before files, each group in the order the reads returned.
                foreach (DirectoryInfo item in di)
                {
                    //不显示隐藏文件夹
                    if ((item.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {
                        DSkinGridListRow r1 = new DSkinGridListRow();
                        // The row Tag holds the full path, which the click handlers test with
                        // Directory.Exists and File.Exists.
                        r1.Tag = item.FullName;
                        Icon icon = null;
                        //获取文件夹指定的系统图标
                        icon = GetSystemIcon.GetIconByFileType(item.Name, false);
                        r1.Cells.Add(new DSkinGridListCell() { ItemType = ControlType.PictureBox, BackgroundImage = icon == null ? null : icon.ToBitmap(), BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch });
                        r1.Cells.Add(new DSkinGridListCell() { Text = item.Name, DockStyle = System.Windows.Forms.DockStyle.Left });
                        // The modification time is formatted from the UTC value, not local time.
                        r1.Cells.Add(new DSkinGridListCell() { Text = (item.LastWriteTimeUtc).ToString("yyyy/MM/dd HH:mm"), DockStyle = System.Windows.Forms.DockStyle.Left });
                        r1.Cells.Add(new DSkinGridListCell() { Text = "文件夹", DockStyle = System.Windows.Forms.DockStyle.Left });
                        // Folders leave the size cell empty.
                        r1.Cells.Add(new DSkinGridListCell() { Text = "" });
                        this.dSkinGridList1.Rows.Add(r1);
                    }
                }
                foreach (FileInfo fi in fis)
                {
                    //不显示隐藏文件
                    if ((fi.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden)
                    {
                        DSkinGridListRow r2 = new DSkinGridListRow();
                        Icon icon = null;
                        //判断文件是否是可执行文件,或是常规文件
                        if (fi.Extension == ".exe" || fi.Extension == "")
                        {
                            // Files ending in ".exe" and files with no extension take their icon
                            // from GetIconByFileType; all others use GetIconByFileName. The
                            // comparison is case-sensitive, so ".EXE" takes the second route.
                            icon = GetSystemIcon.GetIconByFileType(fi.FullName, false);
                        }
                        else
                        {
                            icon = GetSystemIcon.GetIconByFileName(fi.FullName);
                        }
                        r2.Tag = fi.FullName;
                        r2.Cells.Add(new DSkinGridListCell() { ItemType = ControlType.PictureBox, BackgroundImage = icon == null ? null : icon.ToBitmap(), BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch });
                        r2.Cells.Add(new DSkinGridListCell() { Text = fi.Name, DockStyle = System.Windows.Forms.DockStyle.Left });
                        r2.Cells.Add(new DSkinGridListCell() { Text = (fi.LastWriteTimeUtc).ToString("yyyy/MM/dd HH:mm"), DockStyle = System.Windows.Forms.DockStyle.Left });
                        // Extension always starts with the dot, so IndexOf returns 0 and Substring
                        // drops the dot: ".txt" becomes "TXT". A file with no extension gets "文件".
                        string ff = fi.Extension.Equals("") ? "文件" : fi.Extension.Substring(fi.Extension.IndexOf(@".") + 1).ToUpper();
                        // For example, "TXT" shows as "TXT 文件", "DLL" as "应用程序扩展", and "文件" stays
                        // as it is.
                        r2.Cells.Add(new DSkinGridListCell() { Text = ff.Equals("文件") ? ff : ff.Equals("DLL") ? "应用程序扩展" : ff + " 文件", DockStyle = System.Windows.Forms.DockStyle.Left });
                        // For example, a 2048-byte file shows "2.00 KB".
                        r2.Cells.Add(new DSkinGridListCell() { Text = FileSize(fi.Length), DockStyle = System.Windows.Forms.DockStyle.Right });
                        this.dSkinGridList1.Rows.Add(r2);
                    }
                }
                // Lays the grid out once after all rows are added.
                dSkinGridList1.LayoutContent();
            }
        }
        /// <summary>
        /// 初始化磁盘列表
        /// </summary>
        private void InitDisksList()
        {
            // Drives are queried again on every visit, so drives added or removed since the last
            // visit are picked up.
            this.Drivers = DriveInfo.GetDrives();
            // The tiles are added to DUIControls, so that is what is cleared: each visit to
            // 我的电脑 replaces the tiles instead of stacking a new set on the old ones.
            this.dSkinBaseControl1.DUIControls.Clear();
            //记录Drivers数组的size
            int size = 0;
            // Only ready drives get a tile. size counts placed tiles rather than drives, so
            // skipped drives leave no gaps in the layout.
            foreach (DriveInfo d in this.Drivers)
            {
                if (d.IsReady == true)
                {
                    string DriverName = d.DriveType == DriveType.Fixed ? "本地磁盘" : d.DriveType == DriveType.Removable ? "可移动磁盘" : d.DriveType == DriveType.CDRom ? "DVD RW驱动器" : "";
                    DriversItemTemplate dItem = new DriversItemTemplate();
                    // For example, d.Name "C:\" becomes "C:"; a mount point such as the root "/",
                    // which has no trailing backslash, is shown whole. Drive types other than fixed,
                    // removable or CD-ROM get an empty caption prefix.
                    dItem.DriverName = string.Format("{0} ({1})", DriverName, d.Name.TrimEnd('\\'));
                    dItem.Tag = d.Name;
                    dItem.DriverMaxContent = 100;
                    // Used share in whole percent, truncated by the cast. For example, 30 free of
                    // 120 total gives 25% free and 75% used.
                    dItem.DriverUsedContent = 100 - (int)(((double)d.TotalFreeSpace / (double)d.TotalSize) * 100);
                    dItem.DriverInfo = string.Format("{0} 可用，共 {1}", FileSize(d.TotalFreeSpace), FileSize(d.TotalSize));
                    // Two columns of tiles. Tile 0 goes to (50, 20), tile 1 to (300, 20), tile 2
                    // to (50, 105) and tile 3 to (300, 105).
                    int x = size % 2 == 0 ? 25 : 250;
                    x = x + (size % 2 + 1) * 25;
                    int y = size / 2 * 85 + 20;
                    dItem.Location = new System.Drawing.Point(x, y);
                    dItem.MouseEventBubble = false;
                    // Selects the clicked tile and clears every other one. The cast holds because
                    // only DriversItemTemplate tiles are ever added to DUIControls.
                    dItem.MouseClick += (s, e) =>
                    {
                        (s as DriversItemTemplate).IsSelected = true;
                        for (int i = 0; i < this.dSkinBaseControl1.DUIControls.Count; i++)
                        {
                            if (dSkinBaseControl1.DUIControls[i] != (s as DriversItemTemplate))
                            {
                                (dSkinBaseControl1.DUIControls[i] as DriversItemTemplate).IsSelected = false;
                            }
                        }
                    };
                    // Double-clicking a tile lists that drive's root, such as "C:\".
                    dItem.MouseDoubleClick += (s, e) =>
                    {
                        string RootPath = ((s as DriversItemTemplate).Tag).ToString();
                        this.ListUpdate(RootPath);
                    };
                    this.dSkinBaseControl1.DUIControls.Add(dItem);
                    size++;
                }
            }
            // Setting FullPath also shows the sentinel in the path box.
            FullPath = "我的电脑";
        }
        /// <summary>
        /// 文件大小
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        public string FileSize(long size)
        {
            double csize = double.Parse(size.ToString());
            // The comparisons are strict, so 1024 gives "1024 B". 1536 gives "1.50 KB" and
            // 5,242,880 gives "5.00 MB"; the "F" format uses the culture's default number of
            // decimal places.
            if (csize > 1024)
            {
                if (csize / 1024 > 1024)
                {
                    if (csize / 1024 / 1024 > 1024)
                    {
                        return (csize / 1024 / 1024 / 1024).ToString("F") + " GB";
                    }
                    else
                        return (csize / 1024 / 1024).ToString("F") + " MB";
                }
                return (csize / 1024).ToString("F") + " KB";
            }
            return csize.ToString() + " B";

        }

        private void dSkinButton1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        private void dSkinPanel2_MouseDown(object sender, MouseEventArgs e)
        {
            // Wired to MouseDown on the top, bottom and sidebar panels, handing the form's handle
            // to NativeMethods.MouseToMoveControl.
            NativeMethods.MouseToMoveControl(this.Handle);
        }

        private void dSkinGridList1_ItemDoubleClick(object sender, DSkinGridListMouseEventArgs e)
        {
            try
            {
                // A double-click with no selection does nothing.
                if (dSkinGridList1.SelectedItems.Count == 0)
                {
                    return;
                }
                // The Tag is either a full path or the up-level marker.
                String select = (dSkinGridList1.SelectedItem.Tag).ToString();
                //转到上一层
                if (select.Equals("上一层"))
                {
                    select = this.FullPath;
                    try
                    {
                        // For example, "D:\a\b" goes to "D:\a" and "/tmp/a" to "/tmp". Both "D:\a"
                        // and the root "D:\" have the last separator at index 2, and "/" has it at
                        // 0, so they go to the drive overview, as does the sentinel, which has none.
                        int lastStr = this.FullPath.LastIndexOfAny(new[] { '\\', '/' });
                        if (lastStr > 2)
                        {
                            select = this.FullPath.Substring(0, lastStr);
                            ListUpdate(select);
                        }
                        else
                        {
                            ListUpdate("我的电脑");
                        }
                    }
                    catch
                    {
                        //捕获异常
                    }
                }
                //转到下一层
                else if (Directory.Exists(select))
                {
                    // A folder row opens that folder in the same grid.
                    ListUpdate(select);
                }
                else if (File.Exists(select))
                {
                    // A file row puts its name cell in the file name box and its full path in
                    // FullName, and returns OK to close the dialog.
                    this.TxtFilePath.Text = e.Item.Cells[1].Text;
                    this.FullName = select;
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                
                // Shows the full exception text, stack trace included.
                MessageBox.Show(ex.ToString());
            }
            
        }

        /// <summary>
        /// A single click acts only on file rows. It copies the name into the file name box and
        /// keeps the full path in the box's Tag; folder and up-level rows are ignored.
        /// </summary>
        private void dSkinGridList1_ItemClick(object sender, DSkinGridListMouseEventArgs e)
        {
            //判断点击的是否是文件
            if (File.Exists((dSkinGridList1.SelectedItem.Tag).ToString()))
            {
                this.TxtFilePath.Text = e.Item.Cells[1].Text;
                this.TxtFilePath.Tag = e.Item.Tag;
            }
        }

        private void FrmExplorerDialog_Load(object sender, EventArgs e)
        {
            // Replaces the sentinel left by the constructor with a desktop listing.
            this.ListUpdate(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop));
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {

            // The OK button resolves the file name box text through OpenPath; if nothing matches,
            // the dialog stays open.
            OpenPath(TxtFilePath.Text);
        }
        /// <summary>
        /// 打开文件夹或文件
        /// </summary>
        /// <param name="path"></param>
        public void OpenPath(string path)
        {
            // Checks run in order: folders before files, and the input as given before the input
            // joined to FullPath. A relative input is therefore tried against the process working
            // directory first. For example, with FullPath "D:\docs" and input "a.txt",
            // "D:\docs\a.txt" is picked only if no "a.txt" exists in the working directory.
            string tmp = path;
            //判断是绝对路径，还是相对路径
            if (Directory.Exists(tmp))
            {
                ListUpdate(tmp);
            }
            else if (Directory.Exists(FullPath + "\\" + tmp))
            {
                ListUpdate(FullPath + "\\" + tmp);
            }
            else if (File.Exists(tmp))
            {
                FullName = tmp;
                this.DialogResult = DialogResult.OK;
            }
            else if (File.Exists(FullPath + "\\" + tmp))
            {
                FullName = FullPath + "\\" + tmp;
                this.DialogResult = DialogResult.OK;
            }
        }

        private void TxtFilePath_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Enter key acts.
            if (e.KeyCode == Keys.Return)
            {
                // Both text boxes share this handler. Pressing Enter in an empty path box shows
                // the drive overview.
                if ((sender as DSkin.Controls.DSkinTextBox) == TxtPath && TxtPath.Text == "")
                {
                    ListUpdate("我的电脑");
                    return;
                }
                // Text that is blank or whitespace-only does nothing in either box. Other text
                // goes to OpenPath untrimmed.
                if ((sender as DSkin.Controls.DSkinTextBox).Text.Trim() == "")
                {
                    return;
                }

                this.OpenPath((sender as DSkin.Controls.DSkinTextBox).Text);
            }
        }
    }
}
