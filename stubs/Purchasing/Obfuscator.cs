// Stand-in for Unity IAP's receipt-validation obfuscator (UnityEngine.Purchasing.Security.Obfuscator).
// It decodes nothing: the receipt keys stay as the Tangle classes hold them.
using System;

namespace UnityEngine.Purchasing.Security
{
    public static class Obfuscator
    {
        public static byte[] DeObfuscate(byte[] data, int[] order, int key)
        {
            throw new NotSupportedException("Receipt data is not decoded in this stand-in.");
        }
    }
}
