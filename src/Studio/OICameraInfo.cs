using System.IO;

namespace Studio
{
    public static class OICameraInfo
    {
        /// <summary>
        /// Base; Str name; B active.
        /// </summary>
        public static void Load(BinaryReader reader)
        {
            ObjectInfo.Load(reader);
            reader.SkipString();
            reader.BaseStream.Seek(1L, SeekOrigin.Current);
        }
    }
}
