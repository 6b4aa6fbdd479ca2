/*
 * xUnit tests drive FormMain through reflection, calling its private handlers and reading the text
 * box that is its first control. FormMain's constructor reads the file named by the first process
 * argument, so Open copies a sample to that path. Because every test shares that path, parallel
 * test runs are disabled. Changed writes byte-for-byte altered copies of samples to check how the
 * form falls back when data cannot be parsed.
 */
using HS2PNGInfo;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HS2PNGInfo.Tests
{
    public class FormMainTests
    {
        /// <summary>
        /// Static is included so the same flags find the static MergeChara field as well as the
        /// instance handlers.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// FormMain's constructor reads the file that the process's first argument names; under the
        /// test host that is "--port", so the sample is copied there first.
        /// </summary>
        static FormMain Open(string sample)
        {
            // Overwrite is true because every test copies a sample to this same path.
            File.Copy(Path.Combine("samples", sample), Environment.GetCommandLineArgs()[1], true);
            return new FormMain();
        }

        static TextBox Box(FormMain form) => (TextBox)form.Controls[0];

        /// <summary>
        /// Calls the private ReadFile directly, so the text box holds only that file's output and
        /// the title is not checked.
        /// </summary>
        static string[] Read(FormMain form, string path)
        {
            typeof(FormMain).GetMethod("ReadFile", Private).Invoke(form, new object[] { path });
            return Box(form).Lines;
        }

        [Fact]
        public void StartsWithoutFile()
        {
            // Runs the program with no argument; the test passes only if the process is still
            // running after 5 seconds. It is killed before the assert so it does not outlive a
            // failed test.
            using (Process process = Process.Start(new ProcessStartInfo("mono", Path.GetFullPath("HS2PNGInfo.exe")) { UseShellExecute = false }))
            {
                bool exited = process.WaitForExit(5000);
                if (!exited)
                {
                    process.Kill();
                }
                Assert.False(exited);
            }
        }

        [Fact]
        public void ReadsFileFromCommandLine()
        {
            using (FormMain form = Open("chara.png"))
            {
                // The title is "HS2PNGInfo - " followed by the path argument.
                Assert.Equal($"HS2PNGInfo - {Environment.GetCommandLineArgs()[1]}", form.Text);
                Assert.Equal("Sample Girl", Box(form).Lines[0]);
            }
            // A file that cannot be opened leaves the box empty.
            File.Delete(Environment.GetCommandLineArgs()[1]);
            // A new form is needed because the constructor is where the argument file is read.
            using (FormMain form = new FormMain())
            {
                Assert.Equal("", Box(form).Text);
            }
        }

        [Fact]
        public void ReadsDroppedFileAndSelectsAll()
        {
            using (FormMain form = Open("unknown.png"))
            {
                // The drop holds one path inside the samples folder, and Effect starts as None;
                // DragEnter must raise it to All.
                var data = new DataObject(DataFormats.FileDrop, new[] { Path.Combine("samples", "clothes_rg.png") });
                var drag = new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                typeof(FormMain).GetMethod("FormMain_DragEnter", Private).Invoke(form, new object[] { form, drag });
                Assert.Equal(DragDropEffects.All, drag.Effect);
                typeof(FormMain).GetMethod("FormMain_DragDrop", Private).Invoke(form, new object[] { Box(form), drag });
                // The title shows only the file name, without the samples folder from the dropped
                // path.
                Assert.Equal("HS2PNGInfo - clothes_rg.png", form.Text);
                Assert.Equal(new[] { "[fo_top] Top", "com.example.top" }, Box(form).Lines);

                // Ctrl+A passed to the box's KeyDown handler must select all of its text.
                typeof(FormMain).GetMethod("Infomation_KeyDown", Private).Invoke(form, new object[] { Box(form), new KeyEventArgs(Keys.Control | Keys.A) });
                Assert.Equal(Box(form).Text, Box(form).SelectedText);
            }
        }

        /// <summary>
        /// Each row gives a sample and its expected lines, with none meaning an empty box. In
        /// scene.png an empty line separates characters, and the studio items follow the "[Studio]"
        /// line.
        /// </summary>
        [Theory]
        [InlineData("clothes.png", "[fo_top] Top", "com.example.top", "[ao_head] Head accessory", "com.example.ribbon", "com.example.hat", "[999] ", "com.example.odd")]
        [InlineData("clothes_newer.png")]
        [InlineData("clothes_no_resolver.png")]
        [InlineData("kk_chara.png", "com.example.kkhair", "com.example.kktop")]
        [InlineData("unknown.png")]
        [InlineData("chara.png", "Sample Girl", "[fo_top] Top", "com.example.top", "[so_hair_b] Back hair", "com.example.hair", "[ao_head] Head accessory", "com.example.hat")]
        [InlineData("chara_rg.png", "Room Girl", "[so_hair_b] Back hair", "com.example.hair")]
        [InlineData("chara_vanilla.png", "Plain Girl")]
        [InlineData("scene.png", "Alice", "[fo_top] Top", "com.example.top", "[so_hair_b] Back hair", "com.example.hair", "",
            "Bob", "[mo_top] Male top", "com.example.suit", "", "[Studio]", "com.example.studioitem", "com.example.lamp")]
        public void ShowsWhatFileHolds(string sample, params string[] lines)
        {
            // unknown.png gives a form to work with, and each Read replaces the box's contents.
            using (FormMain form = Open("unknown.png"))
            {
                Assert.Equal(lines, Read(form, Path.Combine("samples", sample)));
            }
        }
    
        /// <summary>
        /// A copy of the sample, its first from replaced by to, cut after length bytes.
        /// </summary>
        static string Changed(string sample, string from = "", string to = "", int length = int.MaxValue)
        {
            // Code page 28591 (Latin-1) maps each byte to one char, so reading and writing keeps
            // the binary file byte for byte.
            Encoding bytes = Encoding.GetEncoding(28591);
            string data = File.ReadAllText(Path.Combine("samples", sample), bytes);
            // With the default empty from, both IndexOf calls return 0, so the data is unchanged.
            data = data.Remove(data.IndexOf(from), from.Length).Insert(data.IndexOf(from), to);
            string path = Path.Combine(Path.GetTempPath(), sample);
            // Take keeps the first length chars, that is, bytes; int.MaxValue keeps the whole
            // file.
            File.WriteAllText(path, new string(data.Take(length).ToArray()), bytes);
            return path;
        }

        [Fact]
        public void ScansWhatCannotBeRead()
        {
            using (FormMain form = Open("unknown.png"))
            {
                // When a file cannot be parsed, either because a version string is changed to
                // 1.0.2 or because a scene is cut after 4400 bytes, only the mod GUIDs are
                // expected, with no names or headings.
                Assert.Equal(new[] { "com.example.top", "com.example.hair", "com.example.hat" }, Read(form, Changed("chara.png", "\u00051.0.0", "\u00051.0.2")));
                Assert.Equal(new[] { "com.example.hair", "com.example.top", "com.example.suit" }, Read(form, Changed("scene.png", length: 4400)));
            }
        }

        [Fact]
        public void ListsEachStudioCharacterWhenMergeCharaIsFalse()
        {
            // The settings file sits beside the executable with an .xml extension; it is a copy of
            // HS2PNGInfo.xml with every "true" value turned to "false".
            string settings = Path.ChangeExtension(Application.ExecutablePath, ".xml");
            File.WriteAllText(settings, File.ReadAllText("HS2PNGInfo.xml").Replace("\"true\"", "\"false\""));
            try
            {
                using (FormMain form = Open("unknown.png"))
                {
                    // With merging off, Alice is listed twice, while the merged output in the
                    // scene.png row lists her once.
                    Assert.Equal(new[] { "Alice", "Alice", "Bob" }, Read(form, Path.Combine("samples", "scene.png")).Where(line => line == "Alice" || line == "Bob"));
                }
            }
            finally
            {
                // MergeChara is a static field that outlives the form, so it is reset to true;
                // otherwise later tests in this process would see unmerged output.
                File.Delete(settings);
                typeof(FormMain).GetField("MergeChara", Private).SetValue(null, true);
            }
        }
    }
}
