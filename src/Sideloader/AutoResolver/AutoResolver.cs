/*
 * Reads the sideloader resolver list from extended save data and turns it into display lines and a
 * list of mod IDs. ReadModList deserializes the plugin dictionary with MessagePack and takes the
 * entry under the current or older extension ID. It then deserializes each stored element as a
 * ResolveInfo by its string keys. Lines are built from the Localize format strings and grouped by
 * category in ascending order.
 */
using ExtensibleSaveFormat;
using MessagePack;
using MessagePack.Resolvers;
using Studio;
using System;
using System.Collections.Generic;
using System.Linq;
using AIChara;
using HS2PNGInfo;

namespace Sideloader.AutoResolver
{
    [Serializable]
    [MessagePackObject(false)]
    public class ResolveInfo
    {
        /// <summary>
        /// The mod identifier is stored under the key ModID but exposed as GUID.
        /// </summary>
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
        /// Each resolver entry is stored as its own serialized byte array, so entries are
        /// deserialized one at a time.
        /// </summary>
        internal static ResolveInfo Deserialize(byte[] data) => MessagePackSerializer.Deserialize<ResolveInfo>(data);
    }

    public class UniversalAutoResolver
    {
        public const string UARExtID = "com.bepis.sideloader.universalautoresolver";
        public const string UARExtIDOld = "EC.Core.Sideloader.UniversalAutoResolver";

        /// <summary>
        /// Adds the resolver entries of extended data to chaResult, grouped by category, and each
        /// mod ID once to modList; false when the data holds no resolver list.
        /// </summary>
        public static bool ReadModList(byte[] bytes, List<string> chaResult, List<string> modList)
        {
            var data = MessagePackSerializer.Deserialize<Dictionary<string, PluginData>>(bytes);
            // The current extension ID is tried first; the older one is used only when it is
            // absent.
            if (!data.TryGetValue(UniversalAutoResolver.UARExtID, out var pluginData) && !data.TryGetValue(UniversalAutoResolver.UARExtIDOld, out pluginData))
            {
                return false;
            }

            List<ResolveInfo> infoList;
            // message pack deserialize gets confused when the array contains binary
            if (pluginData.data["info"] is object[] objArray)
            {
                // Each element must be a byte array; any other element type throws on the cast.
                infoList = objArray.Select(x => ResolveInfo.Deserialize((byte[])x)).ToList();
            }
            else
            {
                // if there's no UAR, exit
                var byteList = pluginData.data["info"] as List<byte[]>;
                if (byteList == null)
                    return false;
                infoList = byteList.Select(ResolveInfo.Deserialize).ToList();
            }

            string listString = "";

            // Each category is listed once, in ascending enum order, whatever its order in the
            // data.
            foreach (var category in infoList.Select(x => x.CategoryNo).Distinct().OrderBy(x => x))
            {
                // A category missing from CategoryName is formatted with an empty name.
                Localize.CategoryName.TryGetValue(category, out string categoryName);
                listString += string.Format(Localize.Format[Localize.FormatType.Category], categoryName, category);

                List<string> archiveList = new List<string>();
                foreach (ResolveInfo info in infoList.Where(x => x.CategoryNo == category))
                {
                    // Format placeholders 0 to 8 receive the category name, category, mod ID,
                    // slot, local slot, property, author, website and name, in that order.
                    string str = string.Format(Localize.Format[Localize.FormatType.ModID], categoryName, category,
                        info.GUID, info.Slot, info.LocalSlot, info.Property, info.Author, info.Website, info.Name);
                    // Entries that format identically within one category are shown once.
                    if (!archiveList.Contains(str))
                    {
                        archiveList.Add(str);
                    }
                }
                listString += string.Join("", archiveList);
            }

            string[] itemList = listString.Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            // With an empty category format there are no header lines, and all lines are reduced
            // to distinct ones; otherwise every line is kept.
            chaResult.AddRange(!string.IsNullOrEmpty(Localize.Format[Localize.FormatType.Category]) ? itemList : itemList.Distinct());
            // Except also drops repeated GUIDs within infoList. ToList is needed because the lazy
            // query reads modList while AddRange would be adding to it.
            modList.AddRange(infoList.Select(x => x.GUID).Except(modList).ToList());
            return true;
        }
    }
}
