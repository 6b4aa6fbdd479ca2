/*
 * Holds the texts used to build output lines: composite format strings chosen by FormatType and
 * English display names for ChaListDefine.CategoryNo values. Both dictionaries are static and are
 * filled once by the static constructor before either is first read. Each format ends in CRLF, so
 * the formatted entries can be joined directly into multi-line text.
 */
using AIChara;
using System.Collections.Generic;

namespace HS2PNGInfo
{
    /// <summary>
    /// The texts FormMain builds its lines from.
    /// </summary>
    public static class Localize
    {
        /// <summary>
        /// Selects an entry of Format: Category gives a heading line, ModID gives one GUID line,
        /// and Studio gives a fixed header.
        /// </summary>
        public enum FormatType
        {
            Category,
            ModID,
            Studio
        }

        /// <summary>
        /// Category and ModID receive {0} category name, {1} category, {2} GUID, {3} Slot,
        /// {4} LocalSlot, {5} Property, {6} Author, {7} Website, {8} Name; Studio receives nothing.
        /// </summary>
        public static readonly Dictionary<FormatType, string> Format = new Dictionary<FormatType, string>();

        /// <summary>
        /// Maps category numbers to names; the tests expect a category missing here to show with an
        /// empty name, as "[999] ".
        /// </summary>
        public static readonly Dictionary<ChaListDefine.CategoryNo, string> CategoryName = new Dictionary<ChaListDefine.CategoryNo, string>();

        /// <summary>
        /// Uses indexer assignment, so a repeated key would overwrite the earlier value instead of
        /// throwing.
        /// </summary>
        static Localize()
        {
            // {1} shows an unknown category by its number.
            Format[FormatType.Category] = "[{1}] {0}\r\n";
            // Only {2} is used; string.Format ignores the other arguments, so a ModID line is just
            // the GUID, as "com.example.top\r\n".
            Format[FormatType.ModID] = "{2}\r\n";
            // Has no placeholders, so the arguments passed do not matter; the tests expect
            // "[Studio]" before the studio item GUIDs.
            Format[FormatType.Studio] = "[Studio]\r\n";

            // Entries are grouped by enum prefix; the mo_ and mt_ keys carry male names, fo_ and
            // ft_ female ones, so_ hair, st_ face and body details, and ao_ accessories.
            CategoryName[ChaListDefine.CategoryNo.facepaint_layout] = "Face paint layout";
            CategoryName[ChaListDefine.CategoryNo.bodypaint_layout] = "Body paint layout";
            CategoryName[ChaListDefine.CategoryNo.mo_head] = "Male head";
            CategoryName[ChaListDefine.CategoryNo.mt_skin_f] = "Male face skin";
            CategoryName[ChaListDefine.CategoryNo.mt_detail_f] = "Male face detail";
            CategoryName[ChaListDefine.CategoryNo.mt_beard] = "Beard";
            CategoryName[ChaListDefine.CategoryNo.mt_skin_b] = "Male body skin";
            CategoryName[ChaListDefine.CategoryNo.mt_detail_b] = "Male body detail";
            CategoryName[ChaListDefine.CategoryNo.mt_sunburn] = "Male tan";
            CategoryName[ChaListDefine.CategoryNo.mo_top] = "Male top";
            CategoryName[ChaListDefine.CategoryNo.mo_bot] = "Male bottom";
            CategoryName[ChaListDefine.CategoryNo.mo_gloves] = "Male gloves";
            CategoryName[ChaListDefine.CategoryNo.mo_shoes] = "Male shoes";
            CategoryName[ChaListDefine.CategoryNo.fo_head] = "Female head";
            CategoryName[ChaListDefine.CategoryNo.ft_skin_f] = "Female face skin";
            CategoryName[ChaListDefine.CategoryNo.ft_detail_f] = "Female face detail";
            CategoryName[ChaListDefine.CategoryNo.ft_skin_b] = "Female body skin";
            CategoryName[ChaListDefine.CategoryNo.ft_detail_b] = "Female body detail";
            CategoryName[ChaListDefine.CategoryNo.ft_sunburn] = "Female tan";
            // Female clothing keys get plain names, such as "Top", while the male ones are
            // labelled "Male top".
            CategoryName[ChaListDefine.CategoryNo.fo_top] = "Top";
            CategoryName[ChaListDefine.CategoryNo.fo_bot] = "Bottom";
            CategoryName[ChaListDefine.CategoryNo.fo_inner_t] = "Inner top";
            CategoryName[ChaListDefine.CategoryNo.fo_inner_b] = "Inner bottom";
            CategoryName[ChaListDefine.CategoryNo.fo_gloves] = "Gloves";
            CategoryName[ChaListDefine.CategoryNo.fo_panst] = "Pantyhose";
            CategoryName[ChaListDefine.CategoryNo.fo_socks] = "Socks";
            CategoryName[ChaListDefine.CategoryNo.fo_shoes] = "Shoes";
            CategoryName[ChaListDefine.CategoryNo.so_hair_b] = "Back hair";
            CategoryName[ChaListDefine.CategoryNo.so_hair_f] = "Front hair";
            CategoryName[ChaListDefine.CategoryNo.so_hair_s] = "Side hair";
            CategoryName[ChaListDefine.CategoryNo.so_hair_o] = "Extension hair";
            CategoryName[ChaListDefine.CategoryNo.st_hairmeshptn] = "Hair mesh pattern";
            CategoryName[ChaListDefine.CategoryNo.st_paint] = "Paint";
            CategoryName[ChaListDefine.CategoryNo.st_eyebrow] = "Eyebrows";
            CategoryName[ChaListDefine.CategoryNo.st_eyelash] = "Eyelashes";
            CategoryName[ChaListDefine.CategoryNo.st_eyeshadow] = "Eye shadow";
            CategoryName[ChaListDefine.CategoryNo.st_eye] = "Eyes";
            CategoryName[ChaListDefine.CategoryNo.st_eyeblack] = "Pupils";
            CategoryName[ChaListDefine.CategoryNo.st_eye_hl] = "Eye highlights";
            CategoryName[ChaListDefine.CategoryNo.st_cheek] = "Cheeks";
            CategoryName[ChaListDefine.CategoryNo.st_lip] = "Lips";
            CategoryName[ChaListDefine.CategoryNo.st_mole] = "Mole";
            CategoryName[ChaListDefine.CategoryNo.st_nip] = "Nipples";
            CategoryName[ChaListDefine.CategoryNo.st_underhair] = "Underhair";
            CategoryName[ChaListDefine.CategoryNo.st_pattern] = "Pattern";
            // ao_none still gets a name, so an accessory with that category prints "Accessory"
            // rather than an empty name.
            CategoryName[ChaListDefine.CategoryNo.ao_none] = "Accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_head] = "Head accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_ear] = "Ear accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_glasses] = "Glasses";
            CategoryName[ChaListDefine.CategoryNo.ao_face] = "Face accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_neck] = "Neck accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_shoulder] = "Shoulder accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_chest] = "Chest accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_waist] = "Waist accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_back] = "Back accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_arm] = "Arm accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_hand] = "Hand accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_leg] = "Leg accessory";
            CategoryName[ChaListDefine.CategoryNo.ao_kokan] = "Crotch accessory";
        }
    }
}
