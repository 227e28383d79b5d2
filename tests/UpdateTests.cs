using System;
using System.IO;
using System.Runtime.Serialization;
using Update;
using Xunit;

namespace Tests
{
    /// <summary>The updater against the update list and archive of the stand-in (the test App.config points at it).</summary>
    public class UpdateTests
    {
        static readonly AdPlatform.AdServer Server = Stand.Server;

        [Fact]
        public void IsUpdate_TrueForANewVersion_FalseOnceCrossedOff()
        {
            string exe = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            exe = exe.Substring(0, exe.Length - ".config".Length);
            SoftUpdate app = new SoftUpdate();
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
            SoftUpdate app = new SoftUpdate { aaURL = folder };
            bool finished = false;
            app.UpdateFinish += delegate { finished = File.Exists(Path.Combine(folder, "Update_Intelligent.rar")); };
            app.Update();
            Assert.True(finished);

            // Form1's constructor records the version in the running exe's config (here the SDK's test
            // host), so the method runs on a Form1 whose constructor did not.
            Form1 form = (Form1)FormatterServices.GetUninitializedObject(typeof(Form1));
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
            Assert.Equal("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", HashFileHelper.GetHashFileString(file));
        }
    }
}
