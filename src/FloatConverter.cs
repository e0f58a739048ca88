using System.Runtime.InteropServices;

namespace audAssetBuilderCommon
{
    /// <summary>
    /// Both fields share the same four bytes, so fixedNumber holds the raw bits of floatNumber.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct FloatConverter
    {
        [FieldOffset(0)]
        public float floatNumber;

        [FieldOffset(0)]
        public uint fixedNumber;
    }
}
