/*
 * Runs the explorer window, which shows LDD status through a popup and builds a 128-pixel
 * thumbnail for each .lxf model under the models folder. For each model it runs the parts-list
 * program and caches the output lines, keyed by the hash of the model's path. On Shown, the steps
 * run in a set order: popup, watcher, thumbnails, then parts lists. generatePartsList visits only
 * the thumbnails already in lstModels, and both it and the watcher handlers use popupMessageBox.
 * Hovering a thumbnail shows its name and folder, and clicking it pins the model and shows its
 * cached list. FileSystemWatcher events add, remove, refresh or retag thumbnails. Minimizing hides
 * the window to the tray, and closing deletes the temporary PNGs and saves the settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace LDDExplorer
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// An empty string means no model is pinned by a click. While it is empty, thumb_MouseLeave
        /// clears the info labels; tabOne_Leave resets it to empty.
        /// </summary>
        private string selectedModelPath = "";
        /// <summary>
        /// The key is the model path string's GetHashCode, and the value is the lines of the
        /// partslist file the external program wrote for that model.
        /// </summary>
        private Dictionary<int, string[]> partsList = null;
        /// <summary>
        /// Temporary PNG files returned by UnZip.ExtractImage, deleted in mainForm_FormClosed.
        /// </summary>
        private List<string> thumbPaths = null;
        private Queue<FileSystemEventArgs> fileSystemQueue = null;
        private UnZip zipManager = null;
        /// <summary>
        /// Created lazily in updateLDDWatcher, which mainForm_Shown calls before anything else uses
        /// it.
        /// </summary>
        private popupForm popupMessageBox = null;
        private FileSystemWatcher m_Watcher = null;

        /// <summary>
        /// Passed as the second quoted argument to the parts-list program, after the model path.
        /// </summary>
        const string schemeBaseName = "xml2explorer.xsl";

        public mainForm()
        {
            InitializeComponent();
            partsList = new Dictionary<int, string[]>();
            thumbPaths = new List<string>();
            fileSystemQueue = new Queue<FileSystemEventArgs>();
            zipManager = new UnZip();
        }
        /// <summary>
        /// When the models folder does not exist yet, m_Watcher stays null; lblModels_LinkClicked
        /// creates it once a folder is chosen.
        /// </summary>
        private void InitializeModelsWatcher()
        {
            if (Directory.Exists(txtModelsPath.Text))
            {
                m_Watcher = new FileSystemWatcher(txtModelsPath.Text, "*.lxf");

                m_Watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Size | NotifyFilters.CreationTime;
                m_Watcher.Changed += new FileSystemEventHandler(file_Changed);
                m_Watcher.Created += new FileSystemEventHandler(file_Changed);
                m_Watcher.Deleted += new FileSystemEventHandler(file_Changed);

                m_Watcher.Renamed += new RenamedEventHandler(file_Renamed);
                // Makes the watcher raise its events on this form's UI thread, so the handlers can
                // touch controls.
                m_Watcher.SynchronizingObject = this;
                m_Watcher.IncludeSubdirectories = true;
                m_Watcher.EnableRaisingEvents = true;
            }
        }
        /// <summary>
        /// If LookFor throws, the finally block still readies and shows the popup, with status left
        /// at 0; the exception then propagates.
        /// </summary>
        private void updateLDDWatcher()
        {
            if (popupMessageBox == null) { popupMessageBox = new popupForm(); }

            int status = 0;
            try
            {
                status = popupMessageBox.LookFor(txtLDDPath.Text);
            }
            finally
            {
                popupMessageBox.getReady(status);
                popupMessageBox.ShowMeAlways("");
            }
        }
        /// <summary>
        /// Every thumbnail is fixed at 128x128, and Zoom keeps the preview's aspect ratio. All
        /// three mouse handlers expect Tag to hold the model's full path.
        /// </summary>
        private PictureBox InitializePictureBox()
        {
            PictureBox item = new PictureBox();
            //Properties
            item.MaximumSize = new Size(128, 128);
            item.MinimumSize = new Size(128, 128);
            item.Size = new Size(128, 128);
            item.SizeMode = PictureBoxSizeMode.Zoom;
            item.BorderStyle = BorderStyle.FixedSingle;
            item.ErrorImage = null;
            item.InitialImage = null;
            item.BackgroundImage = global::LDDExplorer.Properties.Resources.parallel_lines;
            //Events
            item.MouseEnter += new EventHandler(thumb_MouseEnter);
            item.MouseLeave += new EventHandler(thumb_MouseLeave);
            item.MouseClick += new MouseEventHandler(thumb_MouseClick);
            return item;
        }
        /// <summary>
        /// Does a linear scan of lstModels and returns the first control whose Tag equals the given
        /// path, or null. A string Tag compares by value, so any equal path string matches.
        /// </summary>
        private Control FindByTag(object tag)
        {
            foreach (Control control in lstModels.Controls)
            {
                if ((control.Tag != null) && (control.Tag.Equals(tag)))
                {
                    return control;
                }
            }
            return null;
        }
        /// <summary>
        /// For each thumbnail it runs executionEngine as "model path" "xml2explorer.xsl" and reads
        /// a file named partslist from the program's folder. For example, engine C:\LDD\lpl.exe and
        /// model C:\M\car.lxf give C:\LDD\partslist. Models whose file is locked are skipped. The
        /// wait lasts at most 10 seconds; after that the file is checked whether or not the process
        /// has finished.
        /// </summary>
        private void generatePartsList(string executionEngine)
        {
            //Recreate all parts lists.
            foreach (Control control in lstModels.Controls)
            {
                // Every control in lstModels is a thumbnail whose Tag holds the model path, so Tag
                // is relied on as non-null here.
                string filePath = control.Tag.ToString();
                FileInfo lxfile = new FileInfo(filePath);

                if (UtilitiesIO.IsFileLocked(lxfile))
                {
                    continue; //...Locked
                }

                popupMessageBox.ShowMeAlways("Processing. . . \n\r " + Path.GetFileName(filePath));

                Process process = new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = executionEngine,
                        Arguments = "\"" + filePath + "\" \"" + schemeBaseName + "\"",
                        CreateNoWindow = true,
                        WindowStyle = ProcessWindowStyle.Hidden
                    }
                };

                string partslistFilePath = Path.Combine(Path.GetDirectoryName(executionEngine), "partslist");
                // This runs before each start so a list left by the previous model is never stored
                // under this one; File.Delete does not throw for a missing file.
                File.Delete(partslistFilePath);//...No list of a previous model
                process.Start();//...Lets Start anyway
                process.WaitForExit(10000);//...Give it some time but no more than 10sec
                if (File.Exists(partslistFilePath))
                {
                    string[] partslist = File.ReadAllLines(partslistFilePath);
                    // A repeated run for the same path overwrites the earlier entry instead of
                    // adding a second one.
                    int theKeyHash = filePath.Trim().GetHashCode();
                    partsList[theKeyHash] = partslist;
                }
            }
        }
        /// <summary>
        /// Walks the folder breadth-first through CollectFiles. Any exception from a bad archive is
        /// swallowed, so only that model is skipped. A model with no preview yields an empty path,
        /// which File.Exists rejects, so it gets no thumbnail.
        /// </summary>
        private void generateThumbnails(string sourceDir)
        {
            foreach (string file in UtilitiesIO.CollectFiles(sourceDir))
            {
                string thumbFile = "";
                //Crash prevention...Fails to open file.
                try
                {
                    thumbFile = zipManager.ExtractImage(file);
                }
                catch { }
                finally //If something really went wrong,  empty .LXF zipped files or corrupted files; Keep up the good work..You rock! 
                {
                    if (File.Exists(thumbFile))
                    {
                        thumbPaths.Add(thumbFile);
                        PictureBox thumb = InitializePictureBox();
                        //Tag
                        thumb.Name = "picture" + lstModels.Controls.Count.ToString();
                        thumb.Tag = file;
                        //Calculate thumbnail
                        using (Image image = Image.FromFile(thumbFile))
                        {
                            // Image.FromFile keeps the temp file open until the image is disposed,
                            // so the preview is copied into a 126x126 thumbnail and the full image
                            // is released at the end of the using block.
                            thumb.Image = image.GetThumbnailImage(thumb.Width - 2, thumb.Height - 2, null, IntPtr.Zero);
                        }
                        //add to listview
                        lstModels.Controls.Add(thumb);
                        // Repaints after each addition so thumbnails appear one by one during a
                        // long scan.
                        lstModels.Update();
                    }
                }
            }
        }

        //Events
        private void mainForm_Shown(object sender, EventArgs e)
        {
            // The popup must exist before generatePartsList and the watcher handlers call
            // ShowMeAlways.
            updateLDDWatcher();
            InitializeModelsWatcher();
            this.Update();
            popupMessageBox.Update();
            // The finally block means parts lists are still built for the thumbnails already
            // added, even if the thumbnail scan throws.
            try
            {
                if (Directory.Exists(txtModelsPath.Text))
                    generateThumbnails(txtModelsPath.Text);
            }
            finally
            {
                if (File.Exists(txtLPLPath.Text))
                    generatePartsList(txtLPLPath.Text);
            }
        }
        /// <summary>
        /// A minimized window is hidden; notifyIcon_DoubleClick brings it back.
        /// </summary>
        private void mainForm_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == this.WindowState)
                this.Hide();
        }
        private void mainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Files still locked, for example by an image not yet disposed, are left in place;
            // delete errors are ignored.
            foreach (string thumbFile in thumbPaths)
            {
                FileInfo f = new FileInfo(thumbFile);
                if ((f.Exists) && (!UtilitiesIO.IsFileLocked(f)))
                {
                    try
                    {
                        File.Delete(thumbFile);
                    }
                    catch { }
                }
            }
            // Saves the three paths that the designer binds to the settings.
            Properties.Settings.Default.Save();
        }
        private void browseFor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The tags come from the designer: 1000 is the LDD program link, which also reruns
                // the LDD check, and 1001 is the parts-list program link.
                switch (Convert.ToInt32((sender as Control).Tag))
                {
                    case 1000: txtLDDPath.Text = openFileDialog.FileName;
                        updateLDDWatcher();
                        break;
                    case 1001:
                        txtLPLPath.Text = openFileDialog.FileName;
                        break;
                }
            }
        }
        /// <summary>
        /// Invalidate repaints the control and erases the border drawn in thumb_MouseEnter. The
        /// info labels and list are cleared only while no model is pinned.
        /// </summary>
        private void thumb_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).Invalidate();
            if (selectedModelPath == "")
            {
                lblInfoPath.Text = "";
                lblInfoFile.Text = "";
                txtLPLList.Hide();
            }
        }
        /// <summary>
        /// The borders are drawn directly on the control's surface, so they last only until the
        /// next repaint. The bump sits 2 pixels inside the red outline.
        /// </summary>
        private void thumb_MouseEnter(object sender, EventArgs e)
        {
            PictureBox thumb = (PictureBox)sender;
            Rectangle r = thumb.ClientRectangle;
            r.Inflate(-2, -2);
            ControlPaint.DrawBorder(thumb.CreateGraphics(), thumb.ClientRectangle, Color.Red, ButtonBorderStyle.Solid);
            ControlPaint.DrawBorder3D(thumb.CreateGraphics(), r, Border3DStyle.Bump);
            lblInfoFile.Text = Path.GetFileNameWithoutExtension(thumb.Tag.ToString()).ToUpperInvariant();
            lblInfoPath.Text = Path.GetDirectoryName(thumb.Tag.ToString());
        }
        /// <summary>
        /// The assignment inside the condition makes the list box visible exactly when a cached
        /// list exists for this model's path hash; only then is the model pinned and its list
        /// shown.
        /// </summary>
        private void thumb_MouseClick(object sender, MouseEventArgs e)
        {
            PictureBox thumb = (PictureBox)sender;
            //Show\Hide text controler (partslist)
            if (txtLPLList.Visible = partsList.ContainsKey(thumb.Tag.GetHashCode()))
            {
                selectedModelPath = thumb.Tag.ToString();
                lblInfoFile.Text = Path.GetFileNameWithoutExtension(thumb.Tag.ToString()).ToUpperInvariant();
                lblInfoPath.Text = Path.GetDirectoryName(thumb.Tag.ToString());
                txtLPLList.Lines = partsList[thumb.Tag.GetHashCode()];
            }
        }
        /// <summary>
        /// Tag 1002 is the models link. Every existing thumbnail is disposed and removed, the new
        /// folder is scanned, and the watcher is either created or pointed at the new path.
        /// </summary>
        private void lblModels_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                switch (Convert.ToInt32((sender as Control).Tag))
                {
                    case 1002:
                        txtModelsPath.Text = folderBrowserDialog.SelectedPath;
                        if (lstModels.Controls.Count > 0)
                        {
                            Control control = lstModels.Controls[0];
                            // The loop always takes index 0 because each removal shifts the rest
                            // down, and it stops when the collection is empty.
                            while (control != null)
                            {
                                control.Dispose();
                                lstModels.Controls.Remove(control);
                                control = (lstModels.Controls.Count > 0) ? lstModels.Controls[0] : null;
                            }
                        }
                        generateThumbnails(folderBrowserDialog.SelectedPath);
                        if (m_Watcher == null) InitializeModelsWatcher();
                        else m_Watcher.Path = txtModelsPath.Text;
                        break;
                }
            }
        }
        private void lstModels_MouseEnter(object sender, EventArgs e)
        {
            ((Control)sender).Focus();
        }

        /// <summary>
        /// Unpins the model, so the next thumb_MouseLeave clears the info labels and hides the
        /// list.
        /// </summary>
        private void tabOne_Leave(object sender, EventArgs e)
        {
            //Trick to get rid of text controler (partslist) 
            selectedModelPath = "";
        }
        /// <summary>
        /// The event is queued, and each Invoke removes one queued item. A Created event adds a new
        /// thumbnail tagged with the path, Deleted removes the matching thumbnail, and Changed
        /// reuses the existing one. Any added or changed thumbnail gets a fresh preview and moves
        /// to the front of the panel.
        /// </summary>
        private void file_Changed(object sender, FileSystemEventArgs e)
        {

            fileSystemQueue.Enqueue(e);

            while (fileSystemQueue.Count > 0)
            {
                this.Invoke(new MethodInvoker(() =>
                            {
                                FileSystemEventArgs eventArgument = fileSystemQueue.Dequeue();

                                //Attributes
                                Control control = FindByTag(e.FullPath);
                                PictureBox thumb = null;
                                switch (eventArgument.ChangeType)
                                {
                                    case WatcherChangeTypes.Created:
                                        thumb = InitializePictureBox();
                                        //Tag
                                        thumb.Name = e.ChangeType.ToString() + lstModels.Controls.Count.ToString();
                                        thumb.Tag = e.FullPath;
                                        //add to listview
                                        lstModels.Controls.Add(thumb);
                                        break;
                                    case WatcherChangeTypes.Deleted:
                                        if (control != null)
                                        {
                                            control.Dispose();
                                            lstModels.Controls.Remove(control);
                                        }
                                        break;
                                    case WatcherChangeTypes.Changed:
                                        if (control != null) thumb = control as PictureBox;
                                        break;
                                }
                                //Try to exctract image from the Lego model, then generate thumbnail.
                                if (thumb != null)
                                {
                                    //Crash prevention...Fails to open file.
                                    string thumbFile = "";
                                    try
                                    {
                                        thumbFile = zipManager.ExtractImage(e.FullPath);
                                    }
                                    catch { }
                                    finally //If something really went wrong,  empty .LXF zipped files or corrupted files; Keep up the good work..You rock! 
                                    {
                                        if (File.Exists(thumbFile))
                                        {
                                            thumbPaths.Add(thumbFile);
                                            //Calculate thumbnail
                                            using (Image image = Image.FromFile(thumbFile))
                                            {
                                                thumb.Image = image.GetThumbnailImage(thumb.Width - 2, thumb.Height - 2, null, IntPtr.Zero);
                                            }
                                        }
                                        //Pull it to the top
                                        lstModels.Controls.SetChildIndex(thumb, 0);
                                        lstModels.Update();
                                    }
                                }
                                // The popup reports only Created and Deleted events.
                                if (e.ChangeType != WatcherChangeTypes.Changed)
                                    popupMessageBox.ShowMeAlways(e.ChangeType.ToString() + ": " + e.Name);
                            }));
            }
        }
        /// <summary>
        /// Gives the thumbnail a new tag with the new path so later FindByTag lookups for this file
        /// succeed; the preview image is kept.
        /// </summary>
        private void file_Renamed(object sender, RenamedEventArgs e)
        {
            fileSystemQueue.Enqueue(e);

            while (fileSystemQueue.Count > 0)
            {
                fileSystemQueue.Dequeue();
                //Attributes
                Control control = FindByTag(e.OldFullPath);
                if (control != null) control.Tag = e.FullPath;
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which removes the temporary PNGs and saves the settings.
            this.Close();
        }

        /// <summary>
        /// Brings the window back from the tray after mainForm_Resize hid it.
        /// </summary>
        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }
    }
}
