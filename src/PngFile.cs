/*
 * Measures a PNG image at the stream's current position by walking its chunk headers, so data
 * appended after the image can be reached. GetPngSize restores the position by default, while
 * SkipPng leaves the stream just after the image. Null, short, non-PNG or truncated input returns
 * 0.
 */
using System.IO;
using System.Runtime.CompilerServices;

public static class PngFile
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public static long SkipPng(BinaryReader binaryReader)
    {
        return GetPngSize(binaryReader.BaseStream, false);
    }

    public static long GetPngSize(Stream st, bool restorePosition = true)
    {
        if (st == null)
        {
            return 0L;
        }
        var fileSize = st.Length;
        var beginPosition = st.Position;
        // Twenty bytes is the eight-byte signature plus the smallest chunk, twelve bytes with no
        // data.
        if (beginPosition + 20L > fileSize)
        {
            return 0L;
        }
        byte[] buffer = new byte[8];
        st.Read(buffer, 0, 8);
        if (buffer[0] != 137 || buffer[1] != 80 || buffer[2] != 78 || buffer[3] != 71 || buffer[4] != 13 || buffer[5] != 10 || buffer[6] != 26 || buffer[7] != 10)
        {
            st.Position = beginPosition;
            return 0L;
        }
        long position = beginPosition + 8L;
        do
        {
            st.Read(buffer, 0, 8);
            // Each chunk is a four-byte big-endian length, four type bytes, the data and a
            // four-byte checksum, so it spans length + 12; a 13-byte first chunk puts position at
            // begin + 33.
            position += 12L;
            position += ToUInt32BigEndian(buffer);
            // A length running past the end of the stream rejects the image and restores the
            // position.
            if (position > fileSize)
            {
                st.Position = beginPosition;
                return 0L;
            }
            st.Position = position;
        }
        while (buffer[4] != 73 || buffer[5] != 69 || buffer[6] != 78 || buffer[7] != 68);
        if (restorePosition)
        {
            st.Position = beginPosition;
        }
        // The size from the signature to the end of the last chunk read.
        return position - beginPosition;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static uint ToUInt32BigEndian(byte[] value)
    {
        return ((uint)value[0] << 24) | ((uint)value[1] << 16) | ((uint)value[2] << 8) | value[3];
    }
}
