/*
 * Holds the editor's settings and its recent-file list, both kept in the registry under C_REG_ADR.
 * SingVar reads every setting once in its private constructor, which runs when the class is first
 * used. Each property setter then writes its value straight back, so changes persist without a
 * separate save call. OldFiles loads its list from the "\Files" subkey when first used, but writes
 * it back only when saveOldFiles2Registry is called. TreeHelpItem pairs a label with a text, and
 * its ToString yields the label.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.IO;
using System.Windows;

namespace AsmIDE {
    /// <summary>
    /// Singelton patern only one instance
    /// </summary>
    public class SingVar {
        /// <summary>
        /// Registry key that every setting is read from and written to; OldFiles appends "\Files"
        /// to it for its own values.
        /// </summary>
        public static string C_REG_ADR = @"SOFTWARE\SOLTANIX\XMLVerifier";
        public static string C_NONAME = "noname";
        /// <summary>
        /// Eager static initialisation: the constructor, and so all registry reads, run the first
        /// time SingVar is touched.
        /// </summary>
        private static SingVar instance = new SingVar();
        private bool win64 = true;
        /// <summary>
        /// Becomes true once a 32/64 choice exists, either read back in the constructor or set
        /// through Win64; the flag itself is not written to the registry.
        /// </summary>
        public bool isSetwin3264 = false;
        private string lastPath = "";
        /// <summary>
        /// Starts at 2, but the constructor raises anything below 5 to 5, so this starting value
        /// never survives.
        /// </summary>
        private int iTabLength = 2;
        private int iWidth = 800;
        private int iHeight = 600;
        private bool bStartDirComplete = true;
        private bool bWordWrap = false;
        private int iTop = 0;
        private int iLeft = 0;
        /// <summary>
        /// Default colours are a white background and a black font; they stay in effect unless the
        /// matching isSet flag is found in the registry.
        /// </summary>
        private int bgcolorRed = 255;
        private int bgcolorGreen = 255;
        private int bgcolorBlue = 255;
        private int fontcolorRed = 0;
        private int fontcolorGreen = 0;
        private int fontcolorBlue = 0;
        private bool bSetting = false;

        /// <summary>
        /// The setter also stores the marker "iswin64" = 1, because the constructor reads "win64"
        /// only when that marker is present. Without it, a missing value could not be told apart
        /// from a stored false.
        /// </summary>
        public bool Win64 {
            get { return win64; }
            set {
                win64 = value;
                Basis.WriteRegBool(C_REG_ADR, "win64", win64);
                Basis.WriteRegInt(C_REG_ADR, "iswin64", 1);
                isSetwin3264 = true;
            }
        }

        public string LastPath {
            get { return lastPath; }
            set {
                lastPath = value;
                Basis.WriteRegString(C_REG_ADR, "lastPath", lastPath);
            }
        }

        /// <summary>
        /// Each font channel setter also stores isSetFontColor. Setting one channel therefore makes
        /// the constructor read all three channels on the next start, whatever the registry holds
        /// for the other two.
        /// </summary>
        public int FontcolorRed {
            get { return fontcolorRed; }
            set {
                fontcolorRed = value;
                Basis.WriteRegInt(C_REG_ADR, "fontcolorRed", fontcolorRed);
                Basis.WriteRegBool(C_REG_ADR, "isSetFontColor", true);
            }
        }

        public int FontcolorGreen {
            get { return fontcolorGreen; }
            set {
                fontcolorGreen = value;
                Basis.WriteRegInt(C_REG_ADR, "fontcolorGreen", fontcolorGreen);
                Basis.WriteRegBool(C_REG_ADR, "isSetFontColor", true);
            }
        }

        public int FontcolorBlue {
            get { return fontcolorBlue; }
            set {
                fontcolorBlue = value;
                Basis.WriteRegInt(C_REG_ADR, "fontcolorBlue", fontcolorBlue);
                Basis.WriteRegBool(C_REG_ADR, "isSetFontColor", true);
            }
        }

        /// <summary>
        /// Background channels follow the same rule as the font channels, using the isSetBGColor
        /// flag.
        /// </summary>
        public int BGcolorRed {
            get { return bgcolorRed; }
            set {
                bgcolorRed = value;
                Basis.WriteRegInt(C_REG_ADR, "bgcolorRed", bgcolorRed);
                Basis.WriteRegBool(C_REG_ADR, "isSetBGColor", true);
            }
        }

        public int BGcolorGreen {
            get { return bgcolorGreen; }
            set {
                bgcolorGreen = value;
                Basis.WriteRegInt(C_REG_ADR, "bgcolorGreen", bgcolorGreen);
                Basis.WriteRegBool(C_REG_ADR, "isSetBGColor", true);
            }
        }

        public int BGcolorBlue {
            get { return bgcolorBlue; }
            set {
                bgcolorBlue = value;
                Basis.WriteRegInt(C_REG_ADR, "bgcolorBlue", bgcolorBlue);
                Basis.WriteRegBool(C_REG_ADR, "isSetBGColor", true);
            }
        }

        public bool Setting {
            get { return bSetting; }
            set {
                bSetting = value;
                Basis.WriteRegBool(C_REG_ADR, "bSetting", bSetting);
            }
        }

        public bool StartDirComplete { 
            get { return bStartDirComplete; } 
            set {
                bStartDirComplete = value;
                Basis.WriteRegBool(C_REG_ADR, "bStartDirComplete", bStartDirComplete);
            } 
        }

        public int TabLength {
            get { return iTabLength; }
            set {
                iTabLength = value;
                Basis.WriteRegInt(C_REG_ADR, "iTabLength", iTabLength);
            }
        }

        public bool WordWrap {
            get { return bWordWrap; }
            set {
                bWordWrap = value;
                Basis.WriteRegBool(C_REG_ADR, "bWordWrap", bWordWrap);
            }
        }

        public int Top { 
            get { return iTop; }
            set { 
                iTop = value;
                Basis.WriteRegInt(C_REG_ADR, "iTop", iTop);
            }
        }

        public int Left { 
            get { return iLeft; }
            set {
                iLeft = value;
                Basis.WriteRegInt(C_REG_ADR, "iLeft", iLeft);
            }
        }

        public int Width {
            get { return iWidth; }
            set {
                iWidth = value;
                Basis.WriteRegInt(C_REG_ADR, "iWidth", iWidth);
            }
        }

        public int Height {
            get { return iHeight; }
            set {
                iHeight = value;
                Basis.WriteRegInt(C_REG_ADR, "iHeight", iHeight);
            }
        }

        /// <summary>
        /// for singelton
        /// </summary>
        /// <returns></returns>
        public static SingVar getInstance() {
            return instance;
        }

        /// <summary>
        /// Reads every persisted setting once. Fields without a stored value keep whatever Basis
        /// returns, or the passed default where one is given.
        /// </summary>
        private SingVar() {
            iTabLength = Basis.ReadRegInt(C_REG_ADR, "iTabLength");
            // Example: a stored 3, or a missing value read as 0, becomes 5, while a stored 8 stays
            // 8.
            if (iTabLength < 5) iTabLength = 5;

            lastPath = Basis.ReadRegString(C_REG_ADR, "lastPath");
            // Falls back to the process working directory when no path is stored or the stored
            // folder no longer exists.
            if (lastPath.Length == 0 || Directory.Exists(lastPath) == false) {
                lastPath = System.Environment.CurrentDirectory;
            }

            bWordWrap = Basis.ReadRegBool(C_REG_ADR, "bWordWrap");
            // Unlike the reads above, this one passes the field's current value as a third
            // argument. The width and height reads below do the same.
            bStartDirComplete = Basis.ReadRegBool(C_REG_ADR, "bStartDirComplete", bStartDirComplete);
            bSetting = Basis.ReadRegBool(C_REG_ADR, "bSetting");
            iTop = Basis.ReadRegInt(C_REG_ADR, "iTop");
            iLeft = Basis.ReadRegInt(C_REG_ADR, "iLeft");
            iWidth = Basis.ReadRegInt(C_REG_ADR, "iWidth", iWidth);
            iHeight = Basis.ReadRegInt(C_REG_ADR, "iHeight", iHeight);

            // Only when the marker written by the Win64 setter is present is the stored flag
            // taken, and the choice marked as made.
            if (Basis.ReadRegInt(C_REG_ADR, "iswin64") == 1) {
                win64 = Basis.ReadRegBool(C_REG_ADR, "win64");
                isSetwin3264 = true;
            }
            // Colours are read only when a setter has flagged them. Otherwise the white/black
            // defaults above remain.
            if (Basis.ReadRegBool(C_REG_ADR, "isSetFontColor")) {
                fontcolorRed = Basis.ReadRegInt(C_REG_ADR, "fontcolorRed");
                fontcolorGreen = Basis.ReadRegInt(C_REG_ADR, "fontcolorGreen");
                fontcolorBlue = Basis.ReadRegInt(C_REG_ADR, "fontcolorBlue");
            }
            if (Basis.ReadRegBool(C_REG_ADR, "isSetBGColor")) {
                bgcolorRed = Basis.ReadRegInt(C_REG_ADR, "bgcolorRed");
                bgcolorGreen = Basis.ReadRegInt(C_REG_ADR, "bgcolorGreen");
                bgcolorBlue = Basis.ReadRegInt(C_REG_ADR, "bgcolorBlue");
            }
        }
    }

    internal class OldFiles {
        public static string C_OLDFILE_MARKER = "!§$%&/()=?";
        private static OldFiles instance = new OldFiles();
        /// <summary>
        /// Holds file names as plain strings, which is why readers cast with (string).
        /// saveFileToOldFiles puts the newest name first.
        /// </summary>
        public ArrayList oldfiles = new ArrayList(); // Filenames

        /// <summary>
        /// für Singelton
        /// </summary>
        /// <returns></returns>
        public static OldFiles getInstance() {
            return instance;
        }

        private OldFiles() {
            loadOldFiles();
        }

        public void clearOldFiles() {
            oldfiles.Clear();
        }

        public int count_oldfiles {
            get { return oldfiles.Count; }
        }

        public string getOldfile(int i) {
            // An out-of-range index gives null instead of throwing.
            if (i >= 0 && i < oldfiles.Count) return (string)oldfiles[i];
            return null;
        }

        public void saveOldFile(string sFilename) {
            // Appends with no duplicate check, unlike saveFileToOldFiles.
            oldfiles.Add(sFilename);
        }

        /// <summary>
        /// Reads COUNT_FILES and then the 1-based values FILE_1 to FILE_n. Names whose file no
        /// longer exists are dropped, so the list can end up shorter than the stored count.
        /// </summary>
        public void loadOldFiles() {
            oldfiles.Clear();
            int count = Basis.ReadRegInt(SingVar.C_REG_ADR + @"\Files", "COUNT_FILES");
            if (count >= 10) count = 15;
            for (int i = 0; i < count; i++) {
                string filename = Basis.ReadRegString(SingVar.C_REG_ADR + @"\Files", "FILE_" + (i + 1).ToString());
                if (System.IO.File.Exists(filename)) oldfiles.Add(filename);
            }
        }

        /// <summary>
        /// The duplicate check ignores case. An existing name returns early and is not moved to the
        /// front; for example, saving "c:\a.asm" while "C:\A.asm" is listed leaves the list
        /// unchanged.
        /// </summary>
        public void saveFileToOldFiles(string sFilename) {
            foreach (string fn in oldfiles) {
                if (fn.Equals(sFilename, StringComparison.InvariantCultureIgnoreCase)) return;
            }
            oldfiles.Insert(0, sFilename);
        }

        public void deleteFileFromOldFiles(string sFilename) {
            foreach (string fn in oldfiles) {
                if (fn.Equals(sFilename, StringComparison.InvariantCultureIgnoreCase)) {
                    // The immediate return is required. Continuing the foreach over the ArrayList
                    // after Remove would make its enumerator throw InvalidOperationException.
                    oldfiles.Remove(fn);
                    return;
                }
            }
        }

        // Liste in Registry abspeichern
        public void saveOldFiles2Registry() {
            // Writes the count and then FILE_1 onward. FILE_k values above a smaller new count
            // stay in the registry, but loadOldFiles never reads past COUNT_FILES.
            int count = oldfiles.Count; // Zahl der Dateinamen
            Basis.WriteRegInt(SingVar.C_REG_ADR + @"\Files", "COUNT_FILES", count);
            for (int i = 0; i < count; i++) {
                string name = (string)oldfiles[i];
                Basis.WriteRegString(SingVar.C_REG_ADR + @"\Files", "FILE_" + (i + 1).ToString(), name);
            }
        }
    }

    /// <summary>
    /// Label (Bez) and text (Content) pair. ToString returns the label, so a list or tree holding
    /// these items displays that label.
    /// </summary>
    public class TreeHelpItem {        
        public TreeHelpItem(string bez) : this(bez, "") {
        }

        private string bez="";
        private string content="";

        public TreeHelpItem(string bez, string content) {
            this.bez = bez;
            this.content = content;
        }

        public string Bez {
            get {
                return bez;
            }
            set {
                bez = value;
            }
        }

        public string Content {
            get {
                return content;
            }
            set {
                content = value;
            }
        }

        public override string ToString() {
            return bez;
        }
    }
}
