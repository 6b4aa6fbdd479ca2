using System.IO;

namespace Studio
{
    public static class ColorInfo
    {
        /// <summary>
        /// Json colour, F32 metallic, F32 glossiness, then a pattern info.
        /// </summary>
        public static void Load(BinaryReader reader)
        {
            reader.SkipString();
            reader.BaseStream.Seek(8L, SeekOrigin.Current);
            PatternInfo.Load(reader);
        }
    }
}
