/*
 * Computes a 32-bit Jenkins one-at-a-time hash of a string's UTF-8 bytes. ASCII upper case is
 * folded to lower case and backslashes to forward slashes first, so "Sfx\Door" and "sfx/door" hash
 * the same.
 */
using System.Text;

namespace audAssetBuilderCommon
{
    public static class Hash
    {
        public static uint Generate(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }

            // We need to handle unicode characters and not just ASCII
            var byteArray = Encoding.UTF8.GetBytes(str);

            // Jenkins Hash
            uint hashcode = 0;
            for (int i = 0; i < byteArray.Length; ++i)
            {
                byte bv = byteArray[i];

                // Only ASCII letters are folded, since every byte of a multi-byte UTF-8 sequence
                // is 0x80 or above.
                if (bv >= 'A' && bv <= 'Z')
                {
                    bv += 32;
                }
                else if (bv == '\\')
                {
                    bv = (byte)'/';
                }

                hashcode += bv;
                hashcode += (hashcode << 10);
                hashcode ^= (hashcode >> 6);
            }

            hashcode += (hashcode << 3);
            hashcode ^= (hashcode >> 11);
            hashcode += (hashcode << 15);

            return hashcode;
        }
    }
}
