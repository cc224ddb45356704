using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// The writable folder of the updated files, and the MD5 sums the update checks compare.
/// </summary>
public static class Util
{
    /// <summary>
    /// The persistent data folder, ending in '/' (callers append file names to it).
    /// </summary>
    public static string GetDataPath()
    {
        return Application.persistentDataPath + "/";
    }

    /// <summary>
    /// The MD5 of a file's bytes, as 32 lower-case hex digits.
    /// </summary>
    public static string md5file(string path)
    {
        using (FileStream file = File.OpenRead(path))
            return Convert.ToHexStringLower(MD5.HashData(file));
    }

    /// <summary>
    /// The MD5 of a text's UTF-8 bytes, as 32 lower-case hex digits.
    /// </summary>
    public static string md5(string text)
    {
        return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
    }
}
