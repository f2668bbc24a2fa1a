/*
 * Holds four 32-bit unsigned words, A to D, as public fields.
 */
namespace xBrainLab.Security.Cryptography
{
    internal struct ABCDStruct
    {
        public uint A;
        public uint B;
        public uint C;
        public uint D;
    }
}
