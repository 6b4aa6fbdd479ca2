/*
 * Shows, in a read-only text box, the text lines and mod IDs taken from a game card or scene file
 * given on the command line or dropped on the window. The constructor reads one optional setting
 * from an XML file beside the executable, then hands the command-line path to ReadFile, as each
 * later drop does too. ReadFile skips any leading PNG image and picks a parser from a marker
 * string or from the size of the first four bytes. It gathers display lines in chaResult and mod
 * IDs in modList, and may then scan the raw bytes for further mod IDs. MergeChara is the one
 * static setting that ReadFile reads, and it is set before the first file is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Text;
using System.Security.Cryptography;

using Chara;
using Studio;
using ExtensibleSaveFormat;
using System.Runtime.CompilerServices;
using MessagePack;
using Sideloader.AutoResolver;

namespace HS2PNGInfo
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Defaults to true, so when the XML file, its nodes or a parsable value are absent,
        /// repeated studio slot entries are still collapsed.
        /// </summary>
        static bool MergeChara = true;

        public FormMain()
        {
            // Any failure while loading or querying the XML, such as a missing file, is swallowed
            // so the window still opens with the default setting.
            try
            {
                XmlDocument xml = new XmlDocument();
                // The settings file has the executable's path with its extension changed to .xml,
                // and the expected shape is configuration/settings/MergeChara with a value
                // attribute.
                xml.Load(Path.ChangeExtension(Application.ExecutablePath, ".xml"));

                var configuration = xml.SelectSingleNode("configuration");
                if (configuration != null)
                {
                    var settings = configuration.SelectSingleNode("settings");
                    if (settings != null)
                    {
                        // Only the first MergeChara child is used; a value that bool.TryParse
                        // cannot read leaves the default in place.
                        var mergeChara = settings.ChildNodes.Cast<XmlNode>().FirstOrDefault(node => node.Name == "MergeChara");
                        var attr = mergeChara?.Attributes?["value"];
                        if (attr != null && bool.TryParse(attr.InnerText, out bool value))
                        {
                            MergeChara = value;
                        }
                    }
                }
            }
            catch
            {
            }
            // Runs after the setting is read and before any file is loaded, because ReadFile
            // writes into the text box that this creates.
            InitializeComponent();
            // Element 0 is the program path, so element 1 is the first real argument; any further
            // arguments are ignored.
            string[] arg = Environment.GetCommandLineArgs();
            if (arg != null && arg.Length > 1 && !string.IsNullOrEmpty(arg[1]))
            {
                ReadFile(arg[1]);
            }
        }

        private void FormMain_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first of several dropped files is read.
            if (e.Data.GetData(DataFormats.FileDrop, false) is string[] files && files.Length != 0 && !string.IsNullOrEmpty(files[0]))
            {
                ReadFile(files[0]);
            }
        }

        private void FormMain_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag carrying file paths is accepted; the same handlers are wired to both the
            // form and the text box, since the box fills the client area.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.All;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void Infomation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.A)
            {
                (sender as TextBox)?.SelectAll();
            }
        }

        // main
        private bool ReadFile(string path)
        {
            // initialize
            this.Text = $"HS2PNGInfo - {Path.GetFileName(path)}";
            // Cleared first, so every early return of false, including the catch below, leaves an
            // empty box under the new title.
            Infomation.Text = "";

            try
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                using (BinaryReader reader = new BinaryReader(stream, Encoding.UTF8))
                {
                    // Leaves the stream just past a leading PNG image; data without a PNG
                    // signature is left at its start, so bare data files are parsed too.
                    PngFile.SkipPng(reader);

                    // open file
                    bool isChara = false;

                    List<string> chaResult = new List<string>();
                    List<string> modList = new List<string>();
                    byte[] bytes = null;

                    // The start of the game data; both parse branches and the later byte scan
                    // rewind to it.
                    long position = reader.BaseStream.Position;

                    // A probe only: small values are followed by a marker string, while larger
                    // ones are taken as the start of a studio scene, which is re-read from
                    // position.
                    int length = reader.ReadInt32();

                    // don't have enough header information, thus comparing with lengths
                    if (length <= 100)
                    {
                        string marker = reader.ReadString();
                        switch (marker)
                        {
                            // Recognised formats that get no structured parse; with isChara false
                            // and bytes null they go on to the raw byte scan below.
                            case "【HCClothes】":
                            case "【HCPChara】":
                            case "【AIS_Housing】":
                            case "【EroMakePose】":
                            case "【AIS_Studio】":
                            case "【EroMakeMap】":
                            case "【HCPClothes】":
                            case "【EroMakeChara】":
                            case "【KoiKatuChara】":
                            case "【EroMakeClothes】":
                            case "【KoiKatuCharaSP】":
                            case "【KoiKatuClothes】":
                            case "【EroMakeHScene】":
                            case "【KoiKatuCharaS】":
                            case "【HCChara】":
                            case "【KStudio】":
                            case "【KoiKatuCharaSun】":
                                break;
                            //chara, clothes
                            case "【AIS_Chara】":
                            case "【RG_Chara】":
                                try
                                {
                                    ChaFileControl.LoadCharaFile(reader, chaResult, modList, out Version _);
                                    isChara = true;
                                }
                                catch
                                {
                                    // A failed character parse discards partial output, and
                                    // isChara stays false, so the raw byte scan still runs over
                                    // the whole data.
                                    chaResult.Clear();
                                    modList.Clear();
                                }
                                break;
                            case "【AIS_Clothes】":
                            case "【RG_Clothes】":
                                // A coordinate version newer than
                                // ChaFileDefine.ChaFileCoordinateVersion rejects the file.
                                if (new Version(reader.ReadString()) > ChaFileDefine.ChaFileCoordinateVersion)
                                {
                                    return false;
                                }
                                // Skips a four-byte field, a length-prefixed string and then the
                                // block whose Int32 size follows, to reach the extended save data.
                                reader.BaseStream.Seek(4L, SeekOrigin.Current);
                                reader.SkipString();
                                int size = reader.ReadInt32();
                                if (size <= 0)
                                {
                                    return false;
                                }
                                reader.BaseStream.Seek(size, SeekOrigin.Current);

                                // size is reused for the extended data length; a wrong marker,
                                // older data version or non-positive length rejects the file.
                                if (reader.ReadString() != ExtensibleSaveFormat.ExtendedSave.Marker || reader.ReadInt32() < ExtensibleSaveFormat.ExtendedSave.DataVersion || (size = reader.ReadInt32()) <= 0)
                                {
                                    return false;
                                }
                                // Kept for UniversalAutoResolver.ReadModList below; a stream
                                // shorter than size gives fewer bytes rather than an exception.
                                bytes = reader.ReadBytes(size);
                                break;
                            default:
                                // Any other marker is not a supported file.
                                return false;
                        }
                    }
                    else
                    {
                        try
                        {
                            // Rewinds over the probed Int32, because the scene header starts with
                            // a length-prefixed version string.
                            reader.BaseStream.Position = position;
                            List<string[]> slots = new List<string[]>();
                            Version version = new Version(reader.ReadString());
                            int count = reader.ReadInt32();
                            for (int i = 0; i < count; i++)
                            {
                                // Four bytes precede each object's type code.
                                reader.BaseStream.Position += 4L;
                                ObjectInfo.LoadObject(reader, slots, modList, version);
                            }
                            // With MergeChara, slots whose lines are identical (compared as one
                            // string joined on NUL) are kept once, at their first position; for
                            // example, slots A, B, A become A, B. The kept slots are then
                            // flattened into chaResult line by line.
                            chaResult.AddRange((MergeChara ? slots.GroupBy(arr => string.Join("\0", arr)).Select(g => g.First()) : slots).SelectMany(arr => arr));
                        }
                        catch
                        {
                            // A scene that fails partway gives no structured lines, but the byte
                            // scan below still runs because isChara is false.
                            chaResult.Clear();
                            modList.Clear();
                        }
                        finally
                        {
                            // Rewinds on both success and failure, so the byte scan starts from
                            // the game data again.
                            reader.BaseStream.Position = position;
                        }
                    }
                    

                    // get data

                    // mod list
                    List<string> result = new List<string>();

                    // A successful character parse ends here; the other paths use the clothes
                    // extended data or, without it, the byte scan.
                    if (!isChara)
                    {
                        if (bytes != null)
                        {
                            // A clothes file whose extended data has no resolver list is rejected.
                            if (!UniversalAutoResolver.ReadModList(bytes, chaResult, modList))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // KK_StudioMarker
                            reader.BaseStream.Position = position;
                            // The scan holds everything from the game data to the end of the file
                            // in one array, which is limited to int.MaxValue bytes; the exception
                            // is caught below, and ReadFile returns false.
                            long dataLength = reader.BaseStream.Length - position;
                            if (dataLength > int.MaxValue)
                            {
                                throw new OverflowException();
                            }
                            bytes = reader.ReadBytes((int)dataLength);
                            // The bytes after each match of this pattern are read as a mod ID
                            // string.
                            byte[] pattern = { 77, 111, 100, 73, 68 };
                            int index = 0;
                            // Each pass finds the next match at or after index and reads the
                            // string after it; the loop stops when no further match is found.
                            while ((index = SearchBytePattern(bytes, index, pattern)) > 0)
                            {
                                // A match at the very end of the buffer, with no header byte after
                                // it, rejects the file.
                                if ((index += pattern.Length) >= bytes.Length)
                                {
                                    return false;
                                }
                                int modIDLength;
                                byte header = bytes[index++];
                                // MessagePack fixstr headers 0xa0 to 0xbf carry the length
                                // themselves, 0 to 31 (0xa5 gives 5 bytes); a header below them is
                                // no string, so the match is passed over; any other header is
                                // taken to be followed by a one-byte length.
                                if (header < 0xa0)
                                {
                                    // index already points past the header, so the search resumes
                                    // from there.
                                    continue;
                                }
                                if (header < 0xc0)
                                {
                                    modIDLength = header - 0xa0;
                                }
                                else
                                {
                                    // The length byte itself must lie inside the buffer.
                                    if (index >= bytes.Length)
                                    {
                                        return false;
                                    }
                                    modIDLength = bytes[index++];
                                }
                                // A length running past the end of the buffer makes GetString
                                // throw, and the outer catch turns that into false.
                                string modID = Encoding.UTF8.GetString(bytes, index, modIDLength);
                                // Skips IDs already found by the scan or already listed by a
                                // structured parse, so each mod ID appears once overall.
                                if (!result.Contains(modID) && !modList.Contains(modID))
                                {
                                    result.Add(modID);
                                }
                                index += modIDLength;
                            }

                            if (result.Count != 0)
                            {
                                // The Studio format text is added only when a structured parse
                                // also produced mod IDs. Its last line becomes a prefix of the
                                // first scanned ID, and the earlier lines go above it. For a
                                // format whose lines are Head and Mods:, result becomes Head, then
                                // Mods: followed by the first ID. A format ending in a line break
                                // has an empty last line, so nothing is prefixed.
                                if (modList.Count > 0 && !string.IsNullOrEmpty(Localize.Format[Localize.FormatType.Studio]))
                                {
                                    string[] arr = Localize.Format[Localize.FormatType.Studio].Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
                                    int lasti = arr.Length - 1;
                                    if (arr[lasti].Length != 0)
                                    {
                                        result[0] = arr[lasti] + result[0];
                                    }
                                    Array.Resize(ref arr, lasti);
                                    result.InsertRange(0, arr);
                                }
                                result.Add("");
                            }
                        }
                    }

                    // Structured lines come first, then scanned mod IDs; result stays empty on the
                    // character and clothes paths.
                    Infomation.Lines = chaResult.Concat(result).ToArray();
                }
            }
            catch
            {
                // A file that cannot be opened, or any parse error, returns false with the box
                // still empty.
                return false;
            }

            // Reached only on success, and puts the caret at the end of the loaded text.
            Infomation.SelectionStart = Infomation.Text.Length;
            return true;
        }

        // utility
        private static int SearchBytePattern(byte[] buffer, int index, byte[] pattern)
        {
            // This is the last start offset at which the whole pattern still fits, plus one. For a
            // 10-byte buffer and a 5-byte pattern, j runs up to 5 and the last byte compared is
            // buffer[9], so the inner loop never reads past the end.
            int endIndex = buffer.Length - pattern.Length + 1;
            if (endIndex <= buffer.Length)
            {
                for (int j = index; j < endIndex; j++)
                {
                    if (buffer[j] == pattern[0])
                    {
                        int pCount = 0;
                        // Compares the following bytes one by one; pCount reaching the pattern
                        // length means a full match at j, and the first mismatch moves on to the
                        // next start.
                        do
                        {
                            if (++pCount == pattern.Length)
                            {
                                return j;
                            }
                        }
                        while (buffer[j + pCount] == pattern[pCount]);
                    }
                }
            }
            // No match was found from index onward.
            return -1;
        }
    }
}
