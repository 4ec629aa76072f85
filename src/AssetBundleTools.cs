/*
 * Computes a file's MD5 digest and returns it as a lowercase hexadecimal string, turning any
 * failure into a new exception that carries the original message.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class AssetBundleTools
{
    /// <summary>
    /// Gets the MD 5 hash from file.
    /// </summary>
    /// <returns>The MD 5 hash from file.</returns>
    /// <param name="fileName">File name.</param>
    public static string GetMD5HashFromFile(string fileName)
    {
        try
        {
            FileStream file = new FileStream(fileName, System.IO.FileMode.Open);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(file);
            file.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so the 16-byte digest yields a
                // 32-character string.
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            // Only the message of the caught exception is kept; it is not attached as an inner
            // exception.
            throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
        }
    }
}
