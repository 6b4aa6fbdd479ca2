using System;
using System.Collections.Generic;
using System.IO;

namespace Studio
{
    public static class OIItemInfo
    {
        /// <summary>
        /// Scenes of this version on store the anime pattern.
        /// </summary>
        static readonly Version AnimePatternVersion = new Version("1.0.1");

        public static void Load(BinaryReader reader, List<string[]> slots, List<string> modList, Version version)
        {
            ObjectInfo.Load(reader);
            // I32 group, category, no, [I32 anime pattern], F32 anime speed.
            reader.BaseStream.Seek(version >= AnimePatternVersion ? 20L : 16L, SeekOrigin.Current);
            for (int i = 0; i < 4; i++)
            {
                ColorInfo.Load(reader);
            }
            // F32 alpha, Json emission colour, F32 emission power, F32 light cancel, panel pattern.
            reader.BaseStream.Seek(4L, SeekOrigin.Current);
            reader.SkipString();
            reader.BaseStream.Seek(8L, SeekOrigin.Current);
            PatternInfo.Load(reader);
            // B enable FK, then the FK bones: Str bone name and small record each.
            reader.BaseStream.Seek(1L, SeekOrigin.Current);
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                reader.SkipString();
                ObjectInfo.LoadSmall(reader);
            }
            // B enable dynamic bone, I32 n + n B options, F32 anime normalized time.
            reader.BaseStream.Seek(1L, SeekOrigin.Current);
            reader.BaseStream.Seek(reader.ReadInt32() + 4L, SeekOrigin.Current);
            ObjectInfo.LoadChild(reader, slots, modList, version);
        }
    }
}
