namespace ExtensibleSaveFormat
{
    public static class ExtendedSave
    {
        /// <summary>
        /// Written before the extended data; older data versions are not read.
        /// </summary>
        public const string Marker = "KKEx";
        public const int DataVersion = 3;
    }
}
