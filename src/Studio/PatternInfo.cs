using System.IO;

namespace Studio
{
    public static class PatternInfo
    {
        /// <summary>
        /// Json colour, I32 key, Str file path, B clamp, Json uv, F32 rot.
        /// </summary>
        public static void Load(BinaryReader reader)
        {
            reader.SkipString();
            reader.BaseStream.Seek(4L, SeekOrigin.Current);
            reader.SkipString();
            reader.BaseStream.Seek(1L, SeekOrigin.Current);
            reader.SkipString();
            reader.BaseStream.Seek(4L, SeekOrigin.Current);
        }
    }
}
