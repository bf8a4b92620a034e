using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DalleBex
{
  /// <summary>
  /// Encrypts the stored WPA passphrase with a key derived from a name, as base64 text.
  /// </summary>
  public static class EncryptionUtility
  {
    private static readonly byte[] Salt = Encoding.ASCII.GetBytes("DalleBex.Settings");

    public static string Encrypt(string text, string key)
    {
      using (Rijndael alg = CreateAlgorithm(key))
      using (MemoryStream ms = new MemoryStream())
      {
        using (CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write))
        {
          byte[] data = Encoding.UTF8.GetBytes(text);
          cs.Write(data, 0, data.Length);
        }
        return Convert.ToBase64String(ms.ToArray());
      }
    }

    public static string Decrypt(string text, string key)
    {
      using (Rijndael alg = CreateAlgorithm(key))
      using (MemoryStream ms = new MemoryStream())
      {
        using (CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write))
        {
          byte[] data = Convert.FromBase64String(text);
          cs.Write(data, 0, data.Length);
        }
        return Encoding.UTF8.GetString(ms.ToArray());
      }
    }

    private static Rijndael CreateAlgorithm(string key)
    {
      Rfc2898DeriveBytes pdb = new Rfc2898DeriveBytes(key, Salt, 1000);
      Rijndael alg = Rijndael.Create();
      alg.Key = pdb.GetBytes(32);
      alg.IV = pdb.GetBytes(16);
      return alg;
    }
  }
}
