/*
 * Encrypts and decrypts byte arrays with AES-CBC and authenticates them with HMAC-SHA256,
 * encrypting first and then computing the MAC. Each 64-byte key is derived from a fixed secret and
 * salt on first use and cached. Its first 32 bytes key AES and its last 32 key the HMAC. Decrypt
 * checks the MAC over the IV and cipher text before decrypting anything, so damaged input throws.
 * EncHelper and DecHelper bind each key to a direction, so data must be decrypted with the key
 * that encrypted it.
 */
using System;
using System.Security.Cryptography;

namespace SecureLib
{
    /// <summary>
    /// The file encryption of song files (.chd), the song database (SongDB.eaf) and the symbol library (SymbolLibrary2.ssl):
    /// AES-256-CBC with a random IV, followed by an HMAC-SHA256 of IV and cipher text.
    /// Layout: [16 bytes IV][cipher text][32 bytes MAC].
    /// </summary>
    static class FileCipher
    {
        const int IvLength = 16;
        const int MacLength = 32;
        static readonly byte[] Salt = { 0x53, 0x6f, 0x6c, 0x62, 0x65, 0x72, 0x69, 0x6f, 0x2d, 0x53, 0x61, 0x6c, 0x74, 0x21, 0x07, 0x42 };
        /// <summary>
        /// Null until first read; FullKey and FastKey fill them then and return the cached array
        /// afterwards.
        /// </summary>
        static byte[] fullKey, fastKey;

        internal static byte[] FullKey => fullKey ?? (fullKey = DeriveKey("Solberio song data", 10000));
        internal static byte[] FastKey => fastKey ?? (fastKey = DeriveKey("Solberio symbol library", 1000));

        /// <summary>
        /// Rfc2898DeriveBytes (PBKDF2, HMAC-SHA1 by default) stretches the secret into the 64 bytes
        /// that Encrypt, Decrypt and Mac split in half.
        /// </summary>
        static byte[] DeriveKey(string secret, int iterations)
        {
            using (var kdf = new Rfc2898DeriveBytes(secret, Salt, iterations))
                return kdf.GetBytes(64);
        }

        internal static byte[] Encrypt(byte[] plain, byte[] key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Slice(key, 0, 32);
                aes.GenerateIV();
                byte[] cipher;
                using (var enc = aes.CreateEncryptor())
                    cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
                // With the default PKCS7 padding, a 20-byte plain text gives 32 bytes of cipher
                // text, so the result is 16 + 32 + 32 = 80 bytes.
                byte[] result = new byte[IvLength + cipher.Length + MacLength];
                Buffer.BlockCopy(aes.IV, 0, result, 0, IvLength);
                Buffer.BlockCopy(cipher, 0, result, IvLength, cipher.Length);
                // The MAC covers the IV as well as the cipher text, so a changed IV also fails the
                // check.
                byte[] mac = Mac(result, IvLength + cipher.Length, key);
                Buffer.BlockCopy(mac, 0, result, IvLength + cipher.Length, MacLength);
                return result;
            }
        }

        internal static byte[] Decrypt(byte[] data, byte[] key)
        {
            // The shortest valid input is 64 bytes: the IV, one AES block and the MAC.
            if (data == null || data.Length < IvLength + 16 + MacLength)
                throw new CryptographicException("The data is too short to be encrypted data.");
            int signed = data.Length - MacLength;
            byte[] mac = Mac(data, signed, key);
            // All 32 byte differences are ORed together with no early exit, so the time taken does
            // not depend on where the first mismatch lies.
            int diff = 0;
            for (int i = 0; i < MacLength; i++)
                diff |= mac[i] ^ data[signed + i];
            if (diff != 0)
                throw new CryptographicException("The data is damaged or was not encrypted with this key.");
            using (var aes = Aes.Create())
            {
                aes.Key = Slice(key, 0, 32);
                aes.IV = Slice(data, 0, IvLength);
                // Only the bytes between the IV and the MAC are decrypted; for an 80-byte input,
                // signed is 48, so 32 bytes are read from offset 16.
                using (var dec = aes.CreateDecryptor())
                    return dec.TransformFinalBlock(data, IvLength, signed - IvLength);
            }
        }

        static byte[] Mac(byte[] data, int length, byte[] key)
        {
            using (var hmac = new HMACSHA256(Slice(key, 32, 32)))
                return hmac.ComputeHash(data, 0, length);
        }

        static byte[] Slice(byte[] b, int start, int length)
        {
            byte[] r = new byte[length];
            Buffer.BlockCopy(b, start, r, 0, length);
            return r;
        }
    }

    public static class EncHelper
    {
        /// <summary>Encrypts a song file or a song database.</summary>
        public static byte[] Encrypt(byte[] b) => FileCipher.Encrypt(b, FileCipher.FullKey);

        /// <summary>Encrypts the symbol library.</summary>
        public static byte[] Encrypt_fast(byte[] b) => FileCipher.Encrypt(b, FileCipher.FastKey);
    }

    public static class DecHelper
    {
        /// <summary>Decrypts what Encrypt made; throws CryptographicException for damaged or foreign data.</summary>
        public static byte[] Decrypt(byte[] b) => FileCipher.Decrypt(b, FileCipher.FullKey);

        /// <summary>Decrypts what Encrypt_fast made; throws CryptographicException for damaged or foreign data.</summary>
        public static byte[] Decrypt_fast(byte[] b) => FileCipher.Decrypt(b, FileCipher.FastKey);
    }
}
