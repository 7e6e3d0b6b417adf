using System;
using System.Security.Cryptography;
using System.Text;

namespace DalvaLio.Models
{
    /// <summary>
    /// AES with a fixed key and IV, so the same text always gives the same cipher text:
    /// stored passwords are compared in encrypted form.
    /// </summary>
    public static class AESCryptography
    {
        private static readonly byte[] Key = Encoding.UTF8.GetBytes("DalvaLio#Pass#Key#2019#AES#256#!");
        private static readonly byte[] IV = Encoding.UTF8.GetBytes("DalvaLio#IV#2019");

        public static string Encrypt(string plainText)
        {
            if (plainText == null)
                return null;
            using (Aes aes = Aes.Create())
            using (ICryptoTransform encryptor = aes.CreateEncryptor(Key, IV))
            {
                byte[] input = Encoding.UTF8.GetBytes(plainText);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(input, 0, input.Length));
            }
        }
    }
}
