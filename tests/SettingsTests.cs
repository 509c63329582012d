/*
 * Writes settings under HKEY_CURRENT_USER and reads them back in two ways: through Basis directly,
 * and through a new SingVar that stands in for the next program start.
 */
using System;
using AsmIDE;
using Microsoft.Win32;
using Xunit;

namespace AsmIDE.Tests
{
    public class SettingsTests
    {
        private const string TestKey = @"SOFTWARE\SOLTANIX\AsmIDETests";

        private static SingVar readSettingsAgain()
        {
            // With nonPublic set to true, Activator calls SingVar's non-public parameterless
            // constructor and bypasses getInstance. The new object then has to take its values
            // from what is stored.
            return (SingVar)Activator.CreateInstance(typeof(SingVar), true);
        }

        [Fact]
        public void RegistryValuesComeBackAsWritten()
        {
            // A value name may contain a backslash. It stays a value name and does not open a
            // subkey.
            Basis.WriteRegInt(TestKey, "\\FontSize", 28);
            Basis.WriteRegBool(TestKey, "bWordWrap", true);
            Basis.WriteRegBool(TestKey, "bSetting", false);
            Basis.WriteRegString(TestKey, "lastPath", @"C:\lab\");

            Assert.Equal(28, Basis.ReadRegInt(TestKey, "\\FontSize"));
            Assert.True(Basis.ReadRegBool(TestKey, "bWordWrap"));
            Assert.False(Basis.ReadRegBool(TestKey, "bSetting"));
            Assert.Equal(@"C:\lab\", Basis.ReadRegString(TestKey, "lastPath"));
        }

        [Fact]
        public void MissingRegistryValuesReadAsEmpty()
        {
            Basis.WriteRegInt(TestKey, "other", 1);
            Assert.Equal(0, Basis.ReadRegInt(TestKey, "missing"));
            // A missing subkey reads like a missing value: ReadRegBool gives false, and
            // ReadRegString gives "".
            Assert.False(Basis.ReadRegBool(TestKey + @"\Missing", "bWordWrap"));
            Assert.Equal("", Basis.ReadRegString(TestKey + @"\Missing", "lastPath"));
        }

        [Fact]
        public void SettingsAreReadAgainAtTheNextStart()
        {
            var env = SingVar.getInstance();
            env.Win64 = false;
            env.WordWrap = true;
            env.TabLength = 8;
            env.FontcolorRed = 200;
            env.BGcolorBlue = 10;

            var next = readSettingsAgain();
            Assert.True(next.isSetwin3264);
            Assert.False(next.Win64);
            Assert.True(next.WordWrap);
            Assert.Equal(8, next.TabLength);
            Assert.Equal(200, next.FontcolorRed);
            Assert.Equal(10, next.BGcolorBlue);

            // Not every stored value comes back unchanged. The test expects a TabLength of 2 to be
            // read back as 5, and a LastPath naming a folder that does not exist to be read back
            // as the current directory.
            env.TabLength = 2;
            env.LastPath = @"C:\gibt\es\nicht\";
            next = readSettingsAgain();
            Assert.Equal(5, next.TabLength);
            Assert.Equal(Environment.CurrentDirectory, next.LastPath);
        }

        [Fact]
        public void FirstStartKeepsTheDefaults()
        {
            // Deleting the values, with false so that an absent value raises no error, makes the
            // fresh SingVar fall back to its defaults: true, 800 and 600.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SingVar.C_REG_ADR))
            {
                foreach (string name in new string[] { "bStartDirComplete", "iWidth", "iHeight" })
                {
                    key.DeleteValue(name, false);
                }
            }

            var first = readSettingsAgain();
            Assert.True(first.StartDirComplete);
            Assert.Equal(800, first.Width);
            Assert.Equal(600, first.Height);
        }
    }
}
