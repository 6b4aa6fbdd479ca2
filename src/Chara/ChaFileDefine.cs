using System;

namespace Chara
{
    public static class ChaFileDefine
    {
        /// <summary>
        /// Newest versions known; newer cards are refused.
        /// </summary>
        public static readonly Version ChaFileVersion = new Version("1.0.1");
        public static readonly Version ChaFileCoordinateVersion = new Version("0.0.0");
    }
}
