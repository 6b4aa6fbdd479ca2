using System;
using System.Collections.Generic;
using System.IO;

namespace Studio
{
    /// <summary>
    /// The parts every scene object shares.
    /// </summary>
    public static class ObjectInfo
    {
        /// <summary>
        /// The base of every object: the small record, then I32 treeState and B visible.
        /// </summary>
        public static void Load(BinaryReader reader)
        {
            LoadSmall(reader);
            reader.BaseStream.Seek(5L, SeekOrigin.Current);
        }

        /// <summary>
        /// I32 dicKey and 9 F32 position, rotation and scale.
        /// </summary>
        public static void LoadSmall(BinaryReader reader)
        {
            reader.BaseStream.Seek(40L, SeekOrigin.Current);
        }

        /// <summary>
        /// I32 count, then per child its I32 kind and data, without the key a scene object has.
        /// </summary>
        public static void LoadChild(BinaryReader reader, List<string[]> slots, List<string> modList, Version version)
        {
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                LoadObject(reader, slots, modList, version);
            }
        }

        /// <summary>
        /// I32 kind, then that object's data. Lights and cameras are read only to advance past them.
        /// </summary>
        public static void LoadObject(BinaryReader reader, List<string[]> slots, List<string> modList, Version version)
        {
            switch (reader.ReadInt32())
            {
                case 0:
                    OICharInfo.Load(reader, slots, modList, version);
                    break;
                case 1:
                    OIItemInfo.Load(reader, slots, modList, version);
                    break;
                case 2:
                    OILightInfo.Load(reader);
                    break;
                case 3:
                    OIFolderInfo.Load(reader, slots, modList, version);
                    break;
                case 4:
                    OIRouteInfo.Load(reader, slots, modList, version);
                    break;
                case 5:
                    OICameraInfo.Load(reader);
                    break;
            }
        }
    }
}
