using ExtensibleSaveFormat;
using MessagePack;
using MessagePack.Resolvers;
using Studio;
using System;
using AIChara;

namespace Sideloader.AutoResolver
{
    /// <summary>
    /// Key strings are the names stored in card data; renaming one stops existing cards from
    /// reading. GUID is stored as "ModID".
    /// </summary>
    [Serializable]
    [MessagePackObject(false)]
    public class ResolveInfo
    {
        [Key("ModID")]
        public string GUID { get; set; }

        [Key("Slot")]
        public int Slot { get; set; }
        [Key("LocalSlot")]
        public int LocalSlot { get; set; }

        [Key("Property")]
        public string Property { get; set; }

        [Key("CategoryNo")]
        public ChaListDefine.CategoryNo CategoryNo { get; set; }

        [Key("Author")]
        public string Author { get; set; }

        [Key("Website")]
        public string Website { get; set; }

        [Key("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Each list entry is a separately serialized byte array.
        /// </summary>
        internal static ResolveInfo Deserialize(byte[] data) => MessagePackSerializer.Deserialize<ResolveInfo>(data);
    }

    public class UniversalAutoResolver
    {
        /// <summary>
        /// Readers try the current ID first, then this older one.
        /// </summary>
        public const string UARExtID = "com.bepis.sideloader.universalautoresolver";
        public const string UARExtIDOld = "EC.Core.Sideloader.UniversalAutoResolver";
    }
}
