/*
 * Reads a folder record from a scene stream in order: base object data, then a skipped name
 * string, then its children with their slots and mods.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Studio
{
    public static class OIFolderInfo
    {
        /// <summary>
        /// Base; Str name; child list.
        /// </summary>
        public static void Load(BinaryReader reader, List<string[]> slots, List<string> modList, Version version)
        {
            ObjectInfo.Load(reader);
            reader.SkipString();
            ObjectInfo.LoadChild(reader, slots, modList, version);
        }
    }
}
