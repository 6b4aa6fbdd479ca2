/*
 * Helpers for the length prefixes that BinaryReader writes before strings: Read7BitEncodedInt
 * decodes the variable-length integer, and SkipString uses it to step over a string without
 * decoding its bytes.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;

namespace System.IO
{
    public static class BinaryReaderExtensions
    {
        public static Int32 Read7BitEncodedInt(this BinaryReader binaryReader)
        {
            var b = binaryReader.ReadByte();
            var count = (int)b;
            if (b >= 0x80)
            {
                // Each byte gives seven bits, low bits first, and subtracting 0x80 removes the
                // previous byte's continuation flag. For bytes 0xAC 0x02: 172 + 256 - 128 = 300.
                count += (binaryReader.ReadByte() << 7) - 0x80;
                // The sum reaches 0x4000 only when the second byte had its high bit set, so one
                // more byte follows.
                if (count >= 0x4000)
                {
                    count += (binaryReader.ReadByte() << 14) - 0x4000;
                    if (count >= 0x200000)
                    {
                        count += (binaryReader.ReadByte() << 21) - 0x200000;
                        if (count >= 0x10000000)
                        {
                            b = binaryReader.ReadByte();
                            // The fifth byte may add only the top four bits of an Int32.
                            if (b >= 0x10)
                            {
                                throw new FormatException("Too many bits in what should have been a 7 bit encoded Int32.");
                            }
                            count += (b << 28) - 0x10000000;
                        }
                    }
                }
            }
            return count;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static void SkipString(this BinaryReader binaryReader)
        {
            int length = binaryReader.Read7BitEncodedInt();
            // A fifth byte with bit 3 set overflows into the sign bit and gives the negative
            // length rejected here.
            if (length >= 0)
            {
                binaryReader.BaseStream.Seek(length, SeekOrigin.Current);
            }
            else
            {
                throw new FormatException($"Size of string is negative.");
            }
        }
    }
}
