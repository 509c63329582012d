/*
 * xUnit facts that fix how Basis splits Windows paths at the last backslash and the last dot, and
 * which names CheckDateinamen refuses.
 */
using AsmIDE;
using Xunit;

namespace AsmIDE.Tests
{
    public class BasisTests
    {
        [Fact]
        public void FileListNamesFoldersAndFiles()
        {
            Assert.Equal("labor1.asm", Basis.getFilename(@"C:\lab\labor1.asm"));
            Assert.Equal("dir", Basis.getFilename(@"C:\lab\dir"));
            Assert.Equal("lab", Basis.getLastPath(@"C:\kurs\lab\"));
            // The dot in the folder lab.v2 must not count. The extension is looked for only after
            // the last backslash, so a name with no dot gives "" and not "v2\labor1".
            Assert.Equal("asm", Basis.getFilenameExt(@"C:\lab.v2\labor1.asm"));
            Assert.Equal("", Basis.getFilenameExt(@"C:\lab.v2\labor1"));
        }

        [Fact]
        public void RenameDeleteAndSaveAsTakeFolderAndName()
        {
            string folder, name;
            Basis.splitFilename(@"C:\lab\labor1.asm", out folder, out name);
            Assert.Equal(@"C:\lab\", folder);
            Assert.Equal("labor1.asm", name);

            Assert.Equal(@"C:\lab.v2\labor1.css", Basis.changeFilenameExt(@"C:\lab.v2\labor1.asm", "css"));
            // When the name has no dot, ".css" is appended. When it has one, only the part after
            // the dot is replaced.
            Assert.Equal(@"C:\lab.v2\labor1.css", Basis.changeFilenameExt(@"C:\lab.v2\labor1", "css"));

            Assert.Equal(@"C:\lab", Basis.getPath(@"C:\lab\labor1.asm"));
            // A new file is written under its bare name.
            Assert.Equal("", Basis.getPath("labor1.asm"));
        }

        [Fact]
        public void CheckDateinamenRefusesWhatWindowsForbids()
        {
            Assert.True(Basis.CheckDateinamen("labor1"));
            Assert.True(Basis.CheckDateinamen(@"D:\kurs\labor2.asm"));
            Assert.False(Basis.CheckDateinamen(""));
            foreach (string bad in new string[] { "a*", "a?", "a\"", "a<", "a>", "a|", "a\tb" })
            {
                // Passing bad as the message makes a failure name its input. "a\tb" covers a
                // control character below 32.
                Assert.False(Basis.CheckDateinamen(bad), bad);
            }
        }
    }
}
