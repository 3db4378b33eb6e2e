/*
 * Provides two independent ways to turn text into cipher text and back. Encrypt and Decrypt call
 * Effortless.Net.Encryption's Strings with constant password, salt, IV, a 128-bit key size and
 * 1000. EncryptUrl and DecryptUrl XOR the UTF-8 bytes with one byte and use Base64.
 * RegenerateEncryptedText reports whether an encrypted string contains any of a fixed set of
 * characters. All members are static and share only constants, and each decrypt method reverses
 * only its own partner.
 */
using Effortless.Net.Encryption;
using System;
using System.Linq;
using System.Text;

namespace BLL.TransferData
{
    internal class EncryptionManager
    {
        /// <summary>
        /// The characters RegenerateEncryptedText looks for. Adding or removing one changes which
        /// encrypted strings it flags.
        /// </summary>
        private static char[] chartlist =
{                                                                               ',',
                                                                               '+',
                                                                               '@',
                                                                               '?',
                                                                               '&',
                                                                               '!', '%', '#',
                                                                               '&', '$', '*', '/'
                                                                                                 };



        #region Hardcoded Keys
        /// <summary>
        /// Encrypt and Decrypt both read these constants, so changing any one of them makes all
        /// earlier Encrypt output fail to decrypt.
        /// </summary>
        private const string PasswordHash = "PASSWORD_HASH_PLACEHOLDER";
        private const string SaltKey = "SALT_KEY_PLACEHOLDER";
        private const string VIKey = "VI_KEY_PLACEHOLDER";
        private const Bytes.KeySize KeySize = Bytes.KeySize.Size128;

        #endregion Hardcoded Keys
        internal static bool RegenerateEncryptedText(string encryptText)
        {

            for (int i = 0; i < chartlist.Length; i++)
            {
                // Returns true on the first character from chartlist found in the text, and false
                // only after every entry misses. A null text throws.
                if (encryptText.Contains(chartlist[i]))
                {
                    return true;

                }
            }
            return false;
        }

        /// <summary>
        /// Encrypts a given plain text. The same text always gives the same result, so a caller that
        /// needs a result without the special characters picks another text (RegenerateEncryptedText).
        /// </summary>
        /// <param name="plainText">The plain text.</param>
        /// <returns>System.String.</returns>
        public static string Encrypt(string plainText)
        {
            // Encodes the Plain string
            string EncryptedText = Strings.Encrypt(plainText, PasswordHash, SaltKey, VIKey,
    KeySize, 1000);
            // Encrypt and Decrypt must pass the same password, salt, IV, key size and 1000, or
            // Decrypt cannot reverse the result.
            return EncryptedText;
        }
        /// <summary>
        /// Decrypts the specified cipher text.
        /// </summary>
        /// <param name="cipherText">The cipher text.</param>
        /// <returns>System.String.</returns>
        public static string Decrypt(string cipherText)
        {
            return Strings.Decrypt(cipherText, PasswordHash, SaltKey, VIKey, KeySize, 1000);
        }
        public static bool Verify(string cipherText, string plainText)
        {
            // Exceptions from Decrypt are not caught here, so bad cipher text throws instead of
            // returning false. The comparison is an ordinal string equality.
            return (Decrypt(cipherText) == plainText);
        }
        public static string EncryptUrl(string stringToEncrypt)

        {
            byte[] key = { 0x53 };
            // A null input throws when it is encoded to bytes.
            byte[] inputBytes = Encoding.UTF8.GetBytes(stringToEncrypt);

            for (int i = 0; i < inputBytes.Length; i++)
            {
                // XOR with the same byte is its own inverse, which is why DecryptUrl can repeat
                // this step. For example, 'A' (0x41) XOR 0x53 gives 0x12.
                inputBytes[i] = (byte)(inputBytes[i] ^ key[0]);
            }

            // Standard Base64 is used, so the result can contain '+', '/' and '='. The single byte
            // 0x12 from the example above encodes as "Eg==".
            return Convert.ToBase64String(inputBytes);
        }

        public static string DecryptUrl(string EncryptedText)
        {
            // Invalid Base64 throws a FormatException before any byte is changed.
            byte[] encryptedBytes = Convert.FromBase64String(EncryptedText);

            byte[] key = { 0x53 };

            for (int i = 0; i < encryptedBytes.Length; i++)
            {
                // This must use the same key byte as EncryptUrl, or the text will not be
                // recovered.
                encryptedBytes[i] = (byte)(encryptedBytes[i] ^ key[0]);
            }
            return Encoding.UTF8.GetString(encryptedBytes);
        }

    }
}
