using MessagePack;
using System.Collections.Generic;

namespace ExtensibleSaveFormat
{
    /// <summary>
    /// One plugin's entry in the extended data, stored as an array of two.
    /// </summary>
    [MessagePackObject]
    public class PluginData
    {
        [Key(0)]
        public int version;

        [Key(1)]
        public Dictionary<string, object> data = new Dictionary<string, object>();
    }
}
