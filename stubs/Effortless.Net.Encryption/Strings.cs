// Stand-in for the Effortless.Net.Encryption package (namespace Effortless.Net.Encryption).
// Why: that package is not served to this machine, so BLL.TransferData could not build or run.
// Written from its one caller (BLL.TransferData.EncryptionManager) only, with just the members it uses:
// Bytes.KeySize and Strings.Encrypt/Decrypt(text, password, salt, iv, keySize, iterations).
// It does real AES: CBC mode, PKCS7 padding, the key derived by PBKDF2 (Rfc2898DeriveBytes) from
// the password, the UTF-8 bytes of the salt and the iteration count; the IV is the string's bytes
// as given; the cipher text is Base64.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Effortless.Net.Encryption
{
    public static class Bytes
    {
        /// <summary>AES key length; the value is the length in bits.</summary>
        public enum KeySize
        {
            Size128 = 128,
            Size192 = 192,
            Size256 = 256
        }

        internal const int BlockBytes = 16; // AES block size, and so the IV length

        internal static SymmetricAlgorithm CreateAes(string password, string salt, string iv, KeySize keySize, int iterations)
        {
            if (password == null) throw new ArgumentNullException(nameof(password));
            if (salt == null) throw new ArgumentNullException(nameof(salt));
            if (iv == null) throw new ArgumentNullException(nameof(iv));
            int keyBits = (int)keySize;
            if (keyBits != 128 && keyBits != 192 && keyBits != 256)
                throw new ArgumentOutOfRangeException(nameof(keySize), keySize, "AES keys are 128, 192 or 256 bits.");
            if (iterations < 1)
                throw new ArgumentOutOfRangeException(nameof(iterations), iterations, "At least one iteration is needed.");

            byte[] saltBytes = Encoding.UTF8.GetBytes(salt);
            if (saltBytes.Length < 8)
                throw new ArgumentException("The salt must be at least 8 bytes long.", nameof(salt));

            // The IV is taken from the string as given. AES needs exactly one block (16 bytes):
            // a longer string gives its first 16 bytes, a shorter one is refused.
            byte[] ivBytes = Encoding.UTF8.GetBytes(iv);
            if (ivBytes.Length < BlockBytes)
                throw new ArgumentException("The IV must be at least 16 bytes long.", nameof(iv));
            if (ivBytes.Length > BlockBytes)
                Array.Resize(ref ivBytes, BlockBytes);

            byte[] key;
            using (var kdf = new Rfc2898DeriveBytes(password, saltBytes, iterations))
                key = kdf.GetBytes(keyBits / 8);

            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.KeySize = keyBits;
            aes.Key = key;
            aes.IV = ivBytes;
            return aes;
        }

        internal static byte[] Transform(byte[] input, ICryptoTransform transform)
        {
            using (transform)
            using (var output = new MemoryStream())
            {
                using (var crypto = new CryptoStream(output, transform, CryptoStreamMode.Write))
                {
                    crypto.Write(input, 0, input.Length);
                    crypto.FlushFinalBlock();
                }
                return output.ToArray();
            }
        }
    }

    public static class Strings
    {
        /// <summary>AES-encrypts the UTF-8 bytes of <paramref name="text"/>; returns Base64.</summary>
        public static string Encrypt(string text, string password, string salt, string iv, Bytes.KeySize keySize, int iterations)
        {
            if (text == null) throw new ArgumentNullException(nameof(text));
            using (var aes = Bytes.CreateAes(password, salt, iv, keySize, iterations))
            {
                byte[] cipher = Bytes.Transform(Encoding.UTF8.GetBytes(text), aes.CreateEncryptor());
                return Convert.ToBase64String(cipher);
            }
        }

        /// <summary>Reverses <see cref="Encrypt"/>: Base64 in, the UTF-8 plain text out.
        /// A wrong key or damaged text throws CryptographicException (bad padding).</summary>
        public static string Decrypt(string text, string password, string salt, string iv, Bytes.KeySize keySize, int iterations)
        {
            if (text == null) throw new ArgumentNullException(nameof(text));
            byte[] cipher = Convert.FromBase64String(text);
            using (var aes = Bytes.CreateAes(password, salt, iv, keySize, iterations))
            {
                byte[] plain = Bytes.Transform(cipher, aes.CreateDecryptor());
                return Encoding.UTF8.GetString(plain);
            }
        }
    }
}
