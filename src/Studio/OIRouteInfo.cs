using System;
using System.Collections.Generic;
using System.IO;

namespace Studio
{
    public static class OIRouteInfo
    {
        /// <summary>
        /// Base; Str name; child list; points; B active, loop, visible line; I32 orient; Json colour.
        /// </summary>
        public static void Load(BinaryReader reader, List<string[]> slots, List<string> modList, Version version)
        {
            ObjectInfo.Load(reader);
            reader.SkipString();
            ObjectInfo.LoadChild(reader, slots, modList, version);
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                // Small record, F32 speed, I32 ease type, I32 connection, then the aid (small record
                // and B isInit) and B link.
                ObjectInfo.LoadSmall(reader);
                reader.BaseStream.Seek(12L, SeekOrigin.Current);
                ObjectInfo.LoadSmall(reader);
                reader.BaseStream.Seek(2L, SeekOrigin.Current);
            }
            reader.BaseStream.Seek(7L, SeekOrigin.Current);
            reader.SkipString();
        }
    }
}
