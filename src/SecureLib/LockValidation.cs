/*
 * Decides whether this computer is licensed from a lock file of two base64 lines. The first line
 * must pass its checksum and decode to this machine's HardwareKey. The second must verify as an
 * RSA SHA-256 signature of that key under the built-in public key. Every failure, including any
 * thrown exception, gives false with a user-facing reason.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SecureLib
{
    /// <summary>
    /// The licence check. A lock file holds two base64 lines: the obfuscated hardware key of this machine with its
    /// checksum, and the licence server's RSA signature of that key. Only the server's private key can sign; this
    /// program holds the public key alone.
    /// </summary>
    public static class LockValidation
    {
        const string ServerPublicModulus =
            "o4dlF6rAqkAvy1uxGnjrSeZzaKPBShrb1c1qp3XFWFd3IiifBFdKEYyWopXMYXY7rKx4F6k6H2peddHjI/BxVhT/wc5VMSEUjZcOUtheF2wSNunHOPSBtvrk47U4tCrQGsxx3gyOf6XOMWGY+O7MFPwqnjaLLqXfYiJDWlPp6BlWxed8pv4towT1M2Z7RF187jj56v6V8rFY64g/dLGfN6//gzXVShbG9g4olkwjWlIyZbAZsEeFMyCrgu3niwJb/gdOmD9+d5AIi5eXWvj3tdGHHLEZZHJMD3ATkpy/+BkpMbU8Y24R/QmRK19454boeHSApm7baOlZgYNBcxCPTw==";
        const string ServerPublicExponent = "AQAB";

        /// <summary>
        /// Checks run cheapest first: file presence, line count, checksum, machine match, then
        /// signature. Only the first two lines are read and any further lines are ignored.
        /// </summary>
        public static bool isValid(out string reason, string lockFilePath)
        {
            try
            {
                if (!File.Exists(lockFilePath))
                {
                    reason = "The product is not activated.";
                    return false;
                }
                string[] lines = File.ReadAllLines(lockFilePath);
                if (lines.Length < 2)
                {
                    reason = "The lock file is damaged.";
                    return false;
                }
                byte[] keyWithSum = Convert.FromBase64String(lines[0].Trim());
                byte[] signature = Convert.FromBase64String(lines[1].Trim());
                // The key is every byte but the last, so with fewer than two bytes nothing would
                // remain.
                if (keyWithSum.Length < 2 || !Obfuscation.isCheckSumOK(keyWithSum))
                {
                    reason = "The lock file is damaged.";
                    return false;
                }
                byte[] obfuscated = new byte[keyWithSum.Length - 1];
                Array.Copy(keyWithSum, obfuscated, obfuscated.Length);
                byte[] key = Obfuscation.UnobfuscateHDKey((byte[])obfuscated.Clone());
                if (Encoding.UTF8.GetString(key) != HardwareKey())
                {
                    reason = "The lock file belongs to another computer.";
                    return false;
                }
                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.ImportParameters(new RSAParameters
                    {
                        Modulus = Convert.FromBase64String(ServerPublicModulus),
                        Exponent = Convert.FromBase64String(ServerPublicExponent)
                    });
                    // The signature covers the stored key bytes, not the decoded key, so both
                    // lines must come from the same issued file.
                    if (!rsa.VerifyData(obfuscated, new SHA256CryptoServiceProvider(), signature))
                    {
                        reason = "The lock file is not valid.";
                        return false;
                    }
                }
                reason = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                // Bad base64, file and RSA errors all land here, so callers only ever get false
                // plus a reason.
                reason = "The lock file could not be read: " + ex.Message;
                return false;
            }
        }

        /// <summary>The key that identifies this computer and user.</summary>
        internal static string HardwareKey()
        {
            // Base64 of a SHA-256 over machine name and user name, so a lock file fits one user on
            // one computer.
            using (var sha = SHA256.Create())
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.UserName)));
        }
    }
}
