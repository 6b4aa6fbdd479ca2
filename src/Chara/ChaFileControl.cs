using MessagePack;
using Sideloader.AutoResolver;
using System;
using System.Collections.Generic;
using System.IO;

namespace Chara
{
    public class ChaFileControl
    {
        /// <summary>
        /// Reads a character card from its version string on: chaResult gets the name, then the mod
        /// lines; modList each mod ID once. Leaves the reader at the end of the block data.
        /// </summary>
        public static void LoadCharaFile(BinaryReader reader, List<string> chaResult, List<string> modList, out Version version)
        {
            version = new Version(reader.ReadString());
            if (version > ChaFileDefine.ChaFileVersion)
            {
                throw new NotSupportedException($"Card version {version} is newer than {ChaFileDefine.ChaFileVersion}.");
            }
            // Language, userID and dataID.
            reader.BaseStream.Seek(4L, SeekOrigin.Current);
            reader.SkipString();
            reader.SkipString();
            // Only Room Girl writes the newest version, with a face image.
            if (version == ChaFileDefine.ChaFileVersion)
            {
                reader.BaseStream.Seek(reader.ReadInt32(), SeekOrigin.Current);
            }
            BlockHeader blockHeader = MessagePackSerializer.Deserialize<BlockHeader>(reader.ReadBytes(reader.ReadInt32()));
            long length = reader.ReadInt64();
            long start = reader.BaseStream.Position;

            chaResult.Add(MessagePackSerializer.Deserialize<ChaFileParameter>(ReadBlock(reader, start, blockHeader.lstInfo.Find(x => x.name == "Parameter"))).fullname);
            BlockHeader.Info extended = blockHeader.lstInfo.Find(x => x.name == ExtensibleSaveFormat.ExtendedSave.Marker && x.version == ExtensibleSaveFormat.ExtendedSave.DataVersion.ToString());
            if (extended != null)
            {
                UniversalAutoResolver.ReadModList(ReadBlock(reader, start, extended), chaResult, modList);
            }
            reader.BaseStream.Position = start + length;
        }

        private static byte[] ReadBlock(BinaryReader reader, long start, BlockHeader.Info info)
        {
            reader.BaseStream.Position = start + info.pos;
            return reader.ReadBytes((int)info.size);
        }

        /// <summary>
        /// Where each block lies in the block data; looked up by name, as the order is not fixed.
        /// </summary>
        [MessagePackObject(true)]
        public class BlockHeader
        {
            public List<Info> lstInfo { get; set; }

            [MessagePackObject(true)]
            public class Info
            {
                public string name { get; set; }
                public string version { get; set; }
                public long pos { get; set; }
                public long size { get; set; }
            }
        }

        /// <summary>
        /// The "Parameter" block; its other keys are skipped.
        /// </summary>
        [MessagePackObject(true)]
        public class ChaFileParameter
        {
            public string fullname { get; set; }
        }
    }
}
