/*
 * These tests check that decryption refuses damaged input and that lock validation refuses a
 * missing or malformed lock file, giving a reason.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SecureLib;
using Xunit;

namespace Solberio.Tests
{
    public class SecureLibTests
    {
        [Fact]
        public void DecryptRefusesDamagedData()
        {
            byte[] plain = Encoding.UTF8.GetBytes("<Song>lyrics</Song>");
            byte[] enc = EncHelper.Encrypt(plain);
            // Flips one bit in the middle of valid ciphertext.
            enc[enc.Length / 2] ^= 1;
            Assert.Throws<CryptographicException>(() => DecHelper.Decrypt(enc));
            // Output of Encrypt_fast is also refused by DecHelper.Decrypt.
            Assert.Throws<CryptographicException>(() => DecHelper.Decrypt(EncHelper.Encrypt_fast(plain)));
        }

        [Fact]
        public void LockValidationRefusesMissingAndDamagedLockFiles()
        {
            using (var env = new TestEnvironment())
            {
                string lockFile = Path.Combine(env.Config.AppFolder, "Solberio.lockFile");
                // The lock file does not exist yet, so validation fails and must give a non-empty
                // reason.
                Assert.False(LockValidation.isValid(out string reason, lockFile));
                Assert.NotEmpty(reason);
                // Plain text in the lock file's place must fail the same way.
                File.WriteAllText(lockFile, "not a lock file");
                Assert.False(LockValidation.isValid(out reason, lockFile));
                Assert.NotEmpty(reason);
            }
        }
    }
}
