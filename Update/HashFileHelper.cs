/*
 * Computes a file's MD5 digest from its full contents read into memory, returning null when the
 * file is missing. The string form gives the 16 bytes as uppercase hex pairs joined by hyphens, 47
 * characters in all.
 */
using System;
using System.Security.Cryptography;
using System.IO;

namespace Update
{
    public class HashFileHelper
    {
        public static byte[] GetHashFileByte(string fileName)
        {
            if (!File.Exists(fileName))
                return null;

            byte[] fileBytes = File.ReadAllBytes(fileName);
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(fileBytes);
        }

        public static string GetHashFileString(string fileName)
        {
            byte[] result = GetHashFileByte(fileName);
            return result == null ? null : BitConverter.ToString(result, 0, result.Length);
        }

    }
}
