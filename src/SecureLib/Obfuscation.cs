/*
 * Scrambles a key in place by XORing each byte with its neighbour, reverses that scrambling, and
 * appends or verifies a one-byte XOR checksum.
 */
namespace SecureLib
{
    static class Obfuscation
    {
        /// <summary>
        /// Works on the caller's array and returns that same array; the last byte is XORed with
        /// byte 0 after byte 0 has already changed.
        /// </summary>
        internal static byte[] ObfuscateHDKey(byte[] key)
        {
            for (int i = 0; i < key.Length; i++)
            {
                int j = (i == key.Length - 1) ? 0 : i + 1;
                key[i] = (byte)(key[i] ^ key[j]);
            }
            return key;
        }

        /// <summary>
        /// Runs the same XOR from the last index down, so each byte is restored while its neighbour
        /// still holds the value it was scrambled with.
        /// </summary>
        internal static byte[] UnobfuscateHDKey(byte[] key)
        {
            for (int i = key.Length - 1; i >= 0; i--)
            {
                int j = (i == key.Length - 1) ? 0 : i + 1;
                key[i] = (byte)(key[i] ^ key[j]);
            }
            return key;
        }
        /// <summary>
        /// Example: {0x01, 0x02} becomes {0x01, 0x02, 0x03}.
        /// </summary>
        internal static byte[] AppendCheckSum(byte[] original)
        {
            byte[] newBuffer = new byte[original.Length + 1];

            for (int i = 0; i < original.Length; i++)
            {
                newBuffer[i] = original[i];
                newBuffer[newBuffer.Length - 1] = (byte)(newBuffer[newBuffer.Length - 1] ^ original[i]);
            }
            return newBuffer;
        }

        internal static bool isCheckSumOK(byte[] byteCheckSum)
        {
            byte checkSum = 0;

            for (int i = 0; i < byteCheckSum.Length - 1; i++)
            {
                checkSum = (byte)(checkSum ^ byteCheckSum[i]);
            }

            return (checkSum == byteCheckSum[byteCheckSum.Length - 1]);
        }
    }
}
