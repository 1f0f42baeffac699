using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace MidaNor
{
    /// <summary>
    /// Encrypt and Decrypt must share the key size, IV, mode and key derivation. If any of them
    /// changes, existing ciphertext can no longer be decrypted.
    /// </summary>
    public class CryptUtility
    {
        // This constant is used to determine the keysize of the encryption algorithm.
        private const int keysize = 256;

        /// <summary>
        /// The same IV is used for every call. It must stay 16 bytes to match Rijndael's default
        /// 128-bit block.
        /// </summary>
        private static readonly byte[] initVectorBytes = Encoding.ASCII.GetBytes("tu89geji340t89u2");

        public static string Encrypt(string plainText, string passPhrase)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            // With a null salt, the same passphrase always derives the same 32-byte key (256 / 8).
            using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null))
            {
                byte[] keyBytes = password.GetBytes(keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.Mode = CipherMode.CBC;
                    using (var encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes))
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (
                                var cryptoStream = new CryptoStream(memoryStream, encryptor,
                                                                    CryptoStreamMode.Write)
                                )
                            {
                                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                                // This writes the final padded block, which would otherwise be
                                // lost. A 5-byte input yields 16 bytes, which is 24 Base64
                                // characters.
                                cryptoStream.FlushFinalBlock();
                                return Convert.ToBase64String(memoryStream.ToArray());
                            }
                        }
                    }
                }
            }
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            // Empty input returns empty output at once. Any other input that is not valid Base64
            // throws FormatException.
            if (cipherText == "")
                return "";

            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);
            using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null))
            {
                byte[] keyBytes = password.GetBytes(keysize / 8);
                using (var symmetricKey = new RijndaelManaged())
                {
                    symmetricKey.Mode = CipherMode.CBC;
                    using (var decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes))
                    {
                        using (var memoryStream = new MemoryStream(cipherTextBytes))
                        {
                            using (
                                var cryptoStream = new CryptoStream(memoryStream, decryptor,
                                                                    CryptoStreamMode.Read)
                                )
                            {
                                // The plaintext is never longer than the ciphertext, so this
                                // buffer is large enough.
                                var plainTextBytes = new byte[cipherTextBytes.Length];
                                var decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
                            }
                        }
                    }
                }
            }
        }
    }
}
