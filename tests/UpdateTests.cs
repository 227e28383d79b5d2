/*
 * Tests for the updater and for the drawn form classes: the version check, downloading and
 * unpacking the update archive, file hashing, FrmBase caption buttons, and controls drawn on a
 * form. Surface, a FrmBase subclass, calls the form's mouse, click and paint handlers directly, so
 * the tests run without showing a window. Tests that need the HTTP server rely on Stand's static
 * constructor having started it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Update;
using Xunit;

namespace Tests
{
    /// <summary>The updater against the update list and archive of the stand-in (the test App.config points at it).</summary>
    public class UpdateTests
    {
        /// <summary>
        /// Initialising this field runs Stand's static constructor, which starts the server on port
        /// 18765 and routes the hosts to it before any test in this class.
        /// </summary>
        static readonly AdPlatform.AdServer Server = Stand.Server;

        [Fact]
        public void IsUpdate_TrueForANewVersion_FalseOnceCrossedOff()
        {
            string exe = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // The config path is the exe path plus ".config", so removing that suffix gives the
            // exe path, e.g. "x.exe.config" becomes "x.exe".
            exe = exe.Substring(0, exe.Length - ".config".Length);
            SoftUpdate app = new SoftUpdate();
            // Once version 1.0.0 is recorded, the update list must offer a newer version; once
            // 2.0.1 is recorded, a fresh SoftUpdate must see nothing newer.
            app.cross(exe, "intelligent", "1.0.0");
            Assert.True(app.IsUpdate);
            app.cross(exe, "intelligent", "2.0.1");
            Assert.False(new SoftUpdate().IsUpdate);
        }

        [Fact]
        public void Update_DownloadsTheArchive_AndUnCompressRARUnpacksIt()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            SoftUpdate app = new SoftUpdate { DownloadPath = folder };
            bool finished = false;
            // The handler checks for the archive when the finish event fires; if the event never
            // fires, finished stays false.
            app.UpdateFinish += delegate { finished = File.Exists(Path.Combine(folder, "Update_Intelligent.rar")); };
            app.Update();
            Assert.True(finished);

            // Form1's constructor records the version in the running exe's config (here the SDK's test
            // host), so the method runs on a Form1 whose constructor did not.
            Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
            // No constructor ran on this object, so its finalizer must not run either.
            GC.SuppressFinalize(form);
            string unpacked = Path.Combine(folder, "E");
            Assert.Equal(unpacked, form.unCompressRAR(unpacked, folder, "Update_Intelligent.rar"));
            Assert.StartsWith("A stand-in for the main program", File.ReadAllText(Path.Combine(unpacked, "Debug", "readme.txt")));
        }

        [Fact]
        public void HashFileHelper_HashesTheFilesBytes()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            // The expected string is the MD5 digest of the bytes "abc", written as dash-separated
            // hex pairs.
            Assert.Equal("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", HashFileHelper.GetHashFileString(file));
            File.Delete(file);
            // A file that no longer exists yields null rather than an exception.
            Assert.Null(HashFileHelper.GetHashFileString(file));
        }

        [Fact]
        public void FrmBase_CaptionButtonsActOnThePointersLastPosition()
        {
            using (Surface form = new Surface())
            {
                int close = form.Width - 10, max = form.Width - 30;
                form.Pointer(close, 10);
                form.ClickHere();
                // Before the form has painted, clicking at the close position leaves it open; the
                // same click after painting disposes it.
                Assert.False(form.IsDisposed);

                Assert.NotEqual(Color.Red.ToArgb(), form.Painted().GetPixel(close - 9, 1).ToArgb());
                form.Pointer(close, 10);
                // Moving over the close button again, after a paint, turns its hover area red.
                Assert.Equal(Color.Red.ToArgb(), form.Painted().GetPixel(close - 9, 1).ToArgb());
                form.Pointer(100, 10);
                Assert.NotEqual(Color.Red.ToArgb(), form.Painted().GetPixel(close - 9, 1).ToArgb());
                form.Pointer(max, 10);
                // Hovering over the maximise button draws it with alpha 200.
                Assert.Equal(200, form.Painted().GetPixel(max - 10, 1).A);

                form.ClickHere();
                Assert.Equal(FormWindowState.Maximized, form.WindowState);
                form.ClickHere();
                Assert.Equal(FormWindowState.Normal, form.WindowState);

                form.MaximizeBox = false;
                // Repainting with MaximizeBox off makes the button at that position minimise the
                // form.
                form.Painted();
                form.ClickHere();
                Assert.Equal(FormWindowState.Minimized, form.WindowState);

                form.Pointer(close, 10);
                form.ClickHere();
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void DrawnControls_FollowTheFormsMouseAndTheirValues()
        {
            using (Surface form = new Surface())
            {
                CtrlBtnUser button = new CtrlBtnUser(form, "OK", new Rectangle(10, 30, 50, 20));
                int clicks = 0;
                button.Click += delegate { clicks++; };
                form.ClickHere();
                form.Pointer(20, 40);
                // Only this click counts: the first click came before any pointer move, and the
                // last one is outside the button at x 10 to 59.
                form.ClickHere();
                form.Pointer(100, 40);
                form.ClickHere();
                Assert.Equal(1, clicks);

                CtrlProgBar bar = new CtrlProgBar(form, new Rectangle(10, 60, 100, 10)) { Value = 30 };
                CtrlVScroll scroll = new CtrlVScroll(form, new Rectangle(200, 30, 10, 100), new Rectangle(150, 30, 40, 50), 100);
                Bitmap painted = form.Painted();
                // The bar starts at x 10 and is 100 wide, so a value of 30 fills x 10 to 39.
                Assert.Equal(Color.Cyan.ToArgb(), painted.GetPixel(39, 65).ToArgb());
                Assert.NotEqual(Color.Cyan.ToArgb(), painted.GetPixel(40, 65).ToArgb());

                scroll.Hight = 500;
                // A height of 500 is clamped to 75, and at that height Value reads 150; a negative
                // height is clamped to 0.
                Assert.Equal(75, scroll.Hight);
                Assert.Equal(150, scroll.Value);
                scroll.Hight = -5;
                Assert.Equal(0, scroll.Hight);
            }
        }

        /// <summary>FrmBase with its mouse and paint handlers open to the tests; what is drawn on it gets the same events.</summary>
        class Surface : FrmBase
        {
            public void Pointer(int x, int y)
            {
                // Sends a move with no button pressed and no clicks.
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
            }

            public void ClickHere()
            {
                OnClick(EventArgs.Empty);
            }

            public Bitmap Painted()
            {
                Bitmap bitmap = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Paints the client area onto a bitmap the size of the whole form.
                    OnPaint(new PaintEventArgs(g, ClientRectangle));
                }
                return bitmap;
            }
        }
    }
}
