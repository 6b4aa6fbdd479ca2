using Chara;
using System;
using System.Collections.Generic;
using System.IO;

namespace Studio
{
    public static class OICharInfo
    {
        /// <summary>
        /// Adds the embedded character's lines to slots as one entry, and its mod IDs to modList.
        /// </summary>
        public static void Load(BinaryReader reader, List<string[]> slots, List<string> modList, Version version)
        {
            // Base, then I32 sex.
            ObjectInfo.Load(reader);
            reader.BaseStream.Seek(4L, SeekOrigin.Current);
            // The embedded card: an optional PNG, I32 productNo, Str marker, then the card.
            PngFile.SkipPng(reader);
            reader.BaseStream.Seek(4L, SeekOrigin.Current);
            reader.SkipString();
            List<string> chaResult = new List<string>();
            ChaFileControl.LoadCharaFile(reader, chaResult, modList, out Version _);
            slots.Add(chaResult.ToArray());
            // Bones and IK targets: I32 key and a small record each.
            reader.BaseStream.Seek(reader.ReadInt32() * 44L, SeekOrigin.Current);
            reader.BaseStream.Seek(reader.ReadInt32() * 44L, SeekOrigin.Current);
            // Accessory points: I32 key and a child list each.
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                reader.BaseStream.Seek(4L, SeekOrigin.Current);
                ObjectInfo.LoadChild(reader, slots, modList, version);
            }
            // I32 kinematic mode, 3 I32 anime, 2 I32 hand patterns, F32 nipple, 5 bytes siru,
            // F32 mouth open, B lip sync, then the look-at target.
            reader.BaseStream.Seek(38L, SeekOrigin.Current);
            ObjectInfo.LoadSmall(reader);
            // IK and FK flags and expression (22 B), F32 anime speed and pattern, 2 B anime options.
            reader.BaseStream.Seek(32L, SeekOrigin.Current);
            // Voices: 3 I32 each, then I32 repeat; B visible son, F32 son length, B visible simple.
            reader.BaseStream.Seek(reader.ReadInt32() * 12L + 10L, SeekOrigin.Current);
            // Json simple colour, 2 F32 anime option params, neck and eyes data.
            reader.SkipString();
            reader.BaseStream.Seek(8L, SeekOrigin.Current);
            reader.BaseStream.Seek(reader.ReadInt32(), SeekOrigin.Current);
            reader.BaseStream.Seek(reader.ReadInt32(), SeekOrigin.Current);
            // F32 anime normalized time, then access group and access no: 2 I32 each.
            reader.BaseStream.Seek(4L, SeekOrigin.Current);
            reader.BaseStream.Seek(reader.ReadInt32() * 8L, SeekOrigin.Current);
            reader.BaseStream.Seek(reader.ReadInt32() * 8L, SeekOrigin.Current);
        }
    }
}
