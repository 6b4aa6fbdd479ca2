using System.IO;

namespace Studio
{
    public static class OILightInfo
    {
        /// <summary>
        /// Base; I32 no; 4 F32 colour; F32 intensity, range, spot angle; B shadow, enable, draw target.
        /// </summary>
        public static void Load(BinaryReader reader)
        {
            ObjectInfo.Load(reader);
            reader.BaseStream.Seek(35L, SeekOrigin.Current);
        }
    }
}
