using System;
using System.Configuration;
using System.IO;
using Update;
using Xunit;

namespace Tests
{
    public class UpdateTests
    {
        [Fact]
        public void HashFileHelper_HashesTheFilesBytes()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            Assert.Equal("90-01-50-98-3C-D2-4F-B0-D6-96-3F-7D-28-E1-7F-72", HashFileHelper.GetHashFileString(file));
        }
    }
}
