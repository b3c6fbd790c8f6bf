/*
 * Returns the MD5 hash of a string's UTF-8 bytes as lowercase hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

[NotRenamed]
[NotConverted]
public static class MD5Wrapper
{
    // Creates an MD5 sum from a string
    [NotRenamed]
    public static string Md5Sum(string strToEncrypt)
    {
        System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
        var bytes = ue.GetBytes(strToEncrypt);

        // hash
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        var hashBytes = md5.ComputeHash(bytes);

        // convert data to string
        string hashString = string.Empty;
        for (int i = 0; i < hashBytes.Length; i++)
        {
            // Each byte becomes two hex digits, so 0x0a gives "0a" rather than "a"; the 16 hash
            // bytes yield 32 characters, so the final PadLeft has nothing to add.
            hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
        }

        return hashString.PadLeft(32, '0');
    }
}
