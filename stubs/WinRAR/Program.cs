// Stand-in for WinRAR.exe, which Update.Form1.unCompressRAR runs as `x "archive" "dest" -y` in the
// archive's folder. Only that command; Debian's bsdtar (libarchive-tools) does the extracting.
using System;
using System.Diagnostics;
using System.IO;

namespace WinRAR
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3 || args[0] != "x")
            {
                Console.Error.WriteLine("usage: WinRAR x archive dest -y");
                return 2;
            }
            Directory.CreateDirectory(args[2]);
            Process tar = Process.Start(new ProcessStartInfo("bsdtar", "-xf \"" + args[1] + "\" -C \"" + args[2] + "\"") { UseShellExecute = false });
            tar.WaitForExit();
            return tar.ExitCode;
        }
    }
}
