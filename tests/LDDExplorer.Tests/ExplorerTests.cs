/*
 * xUnit tests that open mainForm and popupForm as a user would and check them through their
 * private fields and handlers, found by reflection. Each test sets Settings.Default through Show
 * before the form is built, then drives it by raising control events or invoking handlers, and
 * uses WaitFor to pump the message loop until the expected state appears. Models are small zip
 * files built by Model. The tests run one at a time because they share Settings.Default, the
 * current directory and the partslist file in the test folder.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using LDDExplorer.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LDDExplorer.Tests
{
    public class ExplorerTests
    {
        /// <summary>
        /// The test output folder, where LDD.exe, LDDPartsList.exe and the partslist file are
        /// looked for.
        /// </summary>
        static readonly string here = AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void StartShowsLocationsAndAThumbnailOfEachModel()
        {
            string models = Folder();
            string car = Model(Path.Combine(models, "car.lxf"));
            string house = Model(Path.Combine(Directory.CreateDirectory(Path.Combine(models, "sub")).FullName, "house.lxf"));
            // Not a zip, so the assert below expects no thumbnail for it, while the model inside
            // sub must still get one.
            File.WriteAllText(Path.Combine(models, "corrupt.lxf"), "not a zip");

            mainForm form = Show(models);

            Assert.Equal("Locations", Field<TabControl>(form, "tabControl").SelectedTab.Text);
            Assert.Equal(models, Field<TextBox>(form, "txtModelsPath").Text);
            PictureBox[] thumbs = Thumbs(form);
            // Tags are full paths, sorted so the gallery's own order does not matter:
            // models/car.lxf comes before models/sub/house.lxf because 'c' sorts before 's'.
            Assert.Equal(new[] { car, house }, thumbs.Select(t => t.Tag).OrderBy(t => t));
            Assert.All(thumbs, t => Assert.NotNull(t.Image));

            Raise(thumbs.Single(t => t.Tag.Equals(house)), "OnMouseEnter", EventArgs.Empty);
            // The info label shows the file name without its extension, upper-cased: house.lxf
            // gives HOUSE.
            Assert.Equal("HOUSE", Field<Label>(form, "lblInfoFile").Text);
            Assert.Equal(Path.GetDirectoryName(house), Field<Label>(form, "lblInfoPath").Text);
            form.Close();
        }

        [Fact]
        public void ChosenPathsAreRememberedAndTheGalleryShowsOnlyTheChosenModels()
        {
            string old = Folder();
            Model(Path.Combine(old, "old.lxf"));
            mainForm form = Show(old);
            string models = Folder();
            string car = Model(Path.Combine(models, "car.lxf"));
            string lpl = Path.Combine(here, "LDDPartsList.exe");

            // The dialog is preset, so the OK button that Choose clicks accepts this folder.
            Field<FolderBrowserDialog>(form, "folderBrowserDialog").SelectedPath = models;
            Choose(form, "lblModels_LinkClicked", "lblModelsPath");
            Field<OpenFileDialog>(form, "openFileDialog").FileName = lpl;
            Choose(form, "browseFor_LinkClicked", "lblLPLPath");

            // Only car appears, so choosing a new folder drops the thumbnails of the old one.
            Assert.Equal(new[] { car }, Thumbs(form).Select(t => t.Tag));
            form.Close();
            // Reload rereads the stored settings, so these asserts check what closing the form
            // saved, not values still held in memory.
            Settings.Default.Reload();
            Assert.Equal(models, Settings.Default.modelspath);
            Assert.Equal(lpl, Settings.Default.lplpath);
        }

        [Fact]
        public void GalleryTakesOnlyLxfFilesAndTheirImage100()
        {
            string models = Folder();
            string noImage = Path.Combine(models, "noimage.lxf");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(noImage)))
            {
                zip.PutNextEntry(new ZipEntry("IMAGE.LXFML"));
            }
            // A zip that has no IMAGE100.PNG entry gives an empty string, even though an
            // IMAGE.LXFML entry is present.
            Assert.Equal("", new UnZip().ExtractImage(noImage));

            string deep = Path.Combine(Directory.CreateDirectory(Path.Combine(models, "a", "b")).FullName, "deep.lxf");
            File.WriteAllText(deep, "");
            File.WriteAllText(Path.Combine(models, "a", "notes.txt"), "");
            // Only .lxf files are collected, at any depth and even when empty; notes.txt is left
            // out. The models/a/b path sorts before models/noimage.lxf.
            Assert.Equal(new[] { deep, noImage }, UtilitiesIO.CollectFiles(models).OrderBy(f => f));
        }

        [Fact]
        public void ClickShowsTheModelsPartsListAndALockedOrUnreadModelGetsNone()
        {
            string models = Folder();
            // Two entries are "3001 21" and one is "3003 1", so the list must merge duplicates
            // into counts: "2 x 3001 (21)" and "1 x 3003 (1)".
            string car = Model(Path.Combine(models, "car.lxf"), "3001 21", "3003 1", "3001 21");
            string locked = Model(Path.Combine(models, "locked.lxf"), "3001 21");
            string unread = Model(Path.Combine(models, "unread.lxf")); // the parts list program writes no list for it
            File.WriteAllText(Path.Combine(here, "partslist"), "1 x 3001 (21)"); // a list left from an earlier run
            // While this stream is open, any open of locked.lxf that asks for write access, or
            // that denies reading to others, fails.
            using (new FileStream(locked, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                mainForm form = Show(models, "", Path.Combine(here, "LDDPartsList.exe"));
                TextBox list = Field<TextBox>(form, "txtLPLList");

                Raise(Thumbs(form).Single(t => t.Tag.Equals(car)), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.True(list.Visible);
                // Blank lines are dropped and the rest sorted, so the check depends on neither
                // spacing nor order.
                Assert.Equal(new[] { "1 x 3003 (1)", "2 x 3001 (21)" }, list.Lines.Where(l => l != "").OrderBy(l => l));

                Raise(Thumbs(form).Single(t => t.Tag.Equals(locked)), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                // A failure on the locked model hides the list instead of showing the previous
                // model's parts.
                Assert.False(list.Visible);
                Raise(Thumbs(form).Single(t => t.Tag.Equals(unread)), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.False(list.Visible);
                form.Close();
            }
        }

        [Fact]
        public void MessageBoxSaysWhenLddRunsAndCloses()
        {
            string ldd = Path.Combine(here, "LDD.exe");
            // lddpath is set, so the form watches for LDD and reports through popupForm.
            mainForm form = Show(Folder(), ldd);

            using (Process running = Process.Start(ldd))
            {
                WaitFor(() => Message() == "LEGO Digital Designer is running.");
                // The LDD stub sleeps forever, so it ends only when killed, and that stop is what
                // the next wait expects.
                running.Kill();
            }
            WaitFor(() => Message() == "LEGO Digital Designer is closed.");
            form.Close();
        }

        [Fact]
        public void LookForFindsLddOnlyWhenItRuns()
        {
            string ldd = Path.Combine(here, "LDD.exe");
            // The path names LDD.exe in an empty folder, so the 0 shows that LookFor compares the
            // full path, not just the file name.
            Assert.Equal(0, new popupForm().LookFor(Path.Combine(Folder(), "LDD.exe")));
            using (Process running = Process.Start(ldd))
            {
                // When running, LookFor returns the process id.
                Assert.Equal(running.Id, new popupForm().LookFor(ldd));
                running.Kill();
            }
        }

        [Fact]
        public void LiveWatchFollowsModelsCreatedRenamedAndDeleted()
        {
            string models = Folder();
            Model(Path.Combine(models, "old.lxf"));
            mainForm form = Show(models);

            // Copied at once, their events come together.
            string source = Model(Path.Combine(Folder(), "source.lxf"));
            string[] copies = new[] { "a.lxf", "b.lxf", "c.lxf", "new.lxf" }.Select(name => Path.Combine(models, name)).ToArray();
            foreach (string copy in copies) File.Copy(source, copy);
            // Five thumbnails: old.lxf plus the four copies. All images must be loaded. The
            // message may name any copy, because which event is handled last is not fixed.
            WaitFor(() => Thumbs(form).Length == 5 && Thumbs(form).All(t => t.Image != null) && copies.Any(c => Message() == "Created: " + Path.GetFileName(c)));
            // The first thumbnail is one of the copies, so new models go in front of old.lxf.
            Assert.Contains(Thumbs(form)[0].Tag, copies);

            string renamed = Path.Combine(models, "renamed.lxf");
            File.Move(copies[3], renamed);
            WaitFor(() => Thumbs(form).Any(t => t.Tag.Equals(renamed)));

            File.Delete(renamed);
            // Four remain: old.lxf, a.lxf, b.lxf and c.lxf.
            WaitFor(() => Thumbs(form).Length == 4);
            form.Close();
        }

        [Fact]
        public void TrayShowsTheWindowAndExitSavesAndCleansUp()
        {
            string models = Folder();
            Model(Path.Combine(models, "car.lxf"));
            mainForm form = Show(models);

            form.Hide(); // as minimising does: with no window manager, X minimises no window
            // The handler is called with a null sender, so it must not rely on one.
            form.GetType().GetMethod("notifyIcon_DoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            Assert.True(form.Visible);
            Assert.Equal(FormWindowState.Normal, form.WindowState);

            // ToArray copies the paths now, since the form is disposed on exit.
            string[] thumbFiles = Field<System.Collections.Generic.List<string>>(form, "thumbPaths").ToArray();
            Assert.NotEmpty(thumbFiles);
            Field<ToolStripMenuItem>(form, "mnuExit").PerformClick();
            Assert.True(form.IsDisposed);
            // Exit must delete every thumbnail file the form wrote.
            Assert.DoesNotContain(thumbFiles, File.Exists);
            Settings.Default.Reload();
            Assert.Equal(models, Settings.Default.modelspath);
        }

        // Helpers

        static string Message()
        {
            // Last is used because several popups may be open, and the newest holds the current
            // message.
            popupForm popup = Application.OpenForms.OfType<popupForm>().Last();
            return popup.Controls["lblMessage"].Text;
        }

        static mainForm Show(string models, string ldd = "", string lpl = "")
        {
            // Relative paths the form uses then resolve in the test folder.
            Environment.CurrentDirectory = here;
            Settings.Default.modelspath = models;
            Settings.Default.lddpath = ldd;
            Settings.Default.lplpath = lpl;
            mainForm form = new mainForm();
            bool shown = false;
            // Subscribed before Show, so the Shown event cannot be missed.
            form.Shown += (s, e) => shown = true;
            form.Show();
            WaitFor(() => shown);
            return form;
        }

        // Clicks a link on the Locations tab and the OK button of the dialog that it opens.
        static void Choose(mainForm form, string handler, string link)
        {
            // This is a Windows Forms timer, so it ticks on the UI thread inside the modal
            // dialog's own message loop while the handler below is blocked. It polls every 100 ms
            // until a modal form exists.
            Timer ok = new Timer { Interval = 100 };
            ok.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    ok.Stop();
                    dialog.AcceptButton.PerformClick();
                }
            };
            ok.Start();
            // The link is passed as the sender, and the event args are null.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { Field<LinkLabel>(form, link), null });
        }

        static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                // The test fails once 15 seconds pass without the condition holding.
                Assert.True(watch.ElapsedMilliseconds < 15000, "timed out");
                // Lets the form handle queued messages, such as work marshalled to the UI thread,
                // between checks.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        // Raises a control's event as Windows Forms does, through its On... method.
        static void Raise(Control control, string method, EventArgs e)
        {
            // The On... method fires the event, so every handler attached to the control runs.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        static T Field<T>(object owner, string name)
        {
            // Only private or internal instance fields are found; a wrong name makes GetField
            // return null, and the call then throws NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        static PictureBox[] Thumbs(mainForm form)
        {
            return Field<FlowLayoutPanel>(form, "lstModels").Controls.OfType<PictureBox>().ToArray();
        }

        static string Folder()
        {
            // A GUID makes each folder unique, so tests never see each other's files; the folders
            // are not deleted.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "lddexplorer-" + Guid.NewGuid())).FullName;
        }

        // A model: a zip holding IMAGE100.PNG and, if it has parts, their LXFML, each "designID materials".
        static string Model(string path, params string[] parts)
        {
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                zip.PutNextEntry(new ZipEntry("IMAGE100.PNG"));
                using (Bitmap image = new Bitmap(16, 16))
                {
                    image.Save(zip, ImageFormat.Png);
                }
                // A model without parts holds only the image, so the parts list program finds no
                // LXFML for it.
                if (parts.Length == 0) return path;
                zip.PutNextEntry(new ZipEntry("IMAGE100.LXFML"));
                // For example, "3001 21" becomes <Brick designID="3001"><Part designID="3001"
                // materials="21"/></Brick>.
                string bricks = string.Concat(parts.Select(p => p.Split(' ')).Select(p => "<Brick designID=\"" + p[0] + "\"><Part designID=\"" + p[0] + "\" materials=\"" + p[1] + "\"/></Brick>"));
                byte[] lxfml = System.Text.Encoding.UTF8.GetBytes("<LXFML><Bricks>" + bricks + "</Bricks></LXFML>");
                zip.Write(lxfml, 0, lxfml.Length);
            }
            return path;
        }
    }
}
