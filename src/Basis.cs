using System;
using System.Windows;
using Microsoft.Win32;

namespace AsmIDE
{
    /// <summary>
    /// Static helpers for the registry, Windows file names and message boxes.
    /// </summary>
    public static class Basis
    {
        /// <summary>
        /// Reads a value under HKEY_CURRENT_USER\key; a missing key or value gives null.
        /// </summary>
        private static object readReg(string key, string name)
        {
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key))
            {
                return regKey == null ? null : regKey.GetValue(name);
            }
        }

        private static void writeReg(string key, string name, object value, RegistryValueKind kind)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(key))
            {
                regKey.SetValue(name, value, kind);
            }
        }

        /// <summary>
        /// A missing value gives def, so a setting keeps its default until it is first stored.
        /// </summary>
        public static int ReadRegInt(string key, string name, int def = 0)
        {
            object value = readReg(key, name);
            return value == null ? def : Convert.ToInt32(value);
        }

        public static bool ReadRegBool(string key, string name, bool def = false)
        {
            return ReadRegInt(key, name, def ? 1 : 0) != 0;
        }

        public static string ReadRegString(string key, string name)
        {
            object value = readReg(key, name);
            return value == null ? "" : value.ToString();
        }

        public static void WriteRegInt(string key, string name, int value)
        {
            writeReg(key, name, value, RegistryValueKind.DWord);
        }

        public static void WriteRegBool(string key, string name, bool value)
        {
            WriteRegInt(key, name, value ? 1 : 0);
        }

        public static void WriteRegString(string key, string name, string value)
        {
            writeReg(key, name, value, RegistryValueKind.String);
        }

        /// <summary>
        /// The last part of a path: "C:\a\b.asm" gives "b.asm", "C:\a\dir" gives "dir".
        /// </summary>
        public static string getFilename(string path)
        {
            return path.Substring(path.LastIndexOf('\\') + 1);
        }

        /// <summary>
        /// The extension without the dot, "" when the name has none.
        /// </summary>
        public static string getFilenameExt(string path)
        {
            string name = getFilename(path);
            int dot = name.LastIndexOf('.');
            return dot < 0 ? "" : name.Substring(dot + 1);
        }

        public static string changeFilenameExt(string path, string ext)
        {
            string name = getFilename(path);
            int dot = name.LastIndexOf('.');
            if (dot < 0) return path + "." + ext;
            return path.Substring(0, path.Length - name.Length + dot + 1) + ext;
        }

        /// <summary>
        /// The folder of a file without the closing backslash; "" for a bare file name.
        /// </summary>
        public static string getPath(string path)
        {
            return path.Substring(0, Math.Max(path.LastIndexOf('\\'), 0));
        }

        /// <summary>
        /// Splits into the folder, ending in a backslash so that a name can be appended, and the
        /// name.
        /// </summary>
        public static void splitFilename(string path, out string folder, out string name)
        {
            int i = path.LastIndexOf('\\');
            folder = path.Substring(0, i + 1);
            name = path.Substring(i + 1);
        }

        /// <summary>
        /// The last folder name of a folder path ending in a backslash: "C:\a\b\" gives "b".
        /// </summary>
        public static string getLastPath(string path)
        {
            return getFilename(path.TrimEnd('\\'));
        }

        /// <summary>
        /// False for an empty name or one holding a character that Windows forbids in a path.
        /// Backslash and colon pass, since a rename target may be a full path.
        /// </summary>
        public static bool CheckDateinamen(string name)
        {
            if (name.Length == 0) return false;
            foreach (char c in name)
            {
                if (c < 32 || "*?\"<>|".IndexOf(c) >= 0) return false;
            }
            return true;
        }

        public static void ErrorMsg(string text, string title)
        {
            MessageBox.Show(text, title, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public static MessageBoxResult readYesNoCancel(string text, string title)
        {
            return MessageBox.Show(text, title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
        }
    }
}
