/*
 * File browser control listing the current folder's subfolders and .asm files, plus a combo box of
 * drives and special folders. init must run first: it takes the folder from SingVar.LastPath, sets
 * up a FileSystemWatcher and fills the list. Navigation writes the new folder into LastPath, and
 * updatePath reads it back, rebuilds the list and re-points the watcher. Choosing a file passes
 * its full path to IMiddleware.insertFile. Delete, F2 and Insert delete, rename or create an
 * entry, and watcher events refresh the list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;

namespace AsmIDE {
    /// <summary>
    /// Interaktionslogik für MyFileList2.xaml
    /// </summary>
    public partial class MyFileList2 : UserControl {
        /// <summary>
        /// Current folder, kept with a trailing backslash because names are appended to it
        /// directly.
        /// </summary>
        private string path = "";
        private SingVar singvar;
        private IMiddleware middleware;

        private Window parent;
        private FileSystemWatcher fsw;
        private bool browserVisible=true;

        public MyFileList2() {
            InitializeComponent();
        }

        public void init(Window parent, IMiddleware middleware) {
            singvar = SingVar.getInstance();
            path = singvar.LastPath;
            if (path.EndsWith("\\") == false) path = path + "\\";
            this.middleware = middleware;
            this.parent = parent;
            path = singvar.LastPath;            
            if (path.EndsWith("\\") == false) path = path + "\\";

            // Raising stays off until setFileWatcher has set a valid Path; the four events all
            // lead to a list rebuild.
            fsw = new FileSystemWatcher();
            fsw.EnableRaisingEvents = false;
            fsw.Changed += new FileSystemEventHandler(FSW_Changed);
            fsw.Created += new FileSystemEventHandler(FSW_Changed);
            fsw.Deleted += new FileSystemEventHandler(FSW_Changed);
            fsw.Renamed += new RenamedEventHandler(FSW_Changed);
            setFileWatcher(path);

            lPath.Content = "Path";
            createFileList();
            insertLogicalDrives();
        }

        public void setColors() {
            // Settings are ints cast to byte, so in an unchecked context only the low 8 bits
            // remain; for example, 256 becomes 0.
            listbox.Foreground = new SolidColorBrush(Color.FromRgb((byte)singvar.FontcolorRed, (byte)singvar.FontcolorGreen, (byte)singvar.FontcolorBlue));
            listbox.Background = new SolidColorBrush(Color.FromRgb((byte)singvar.BGcolorRed, (byte)singvar.BGcolorGreen, (byte)singvar.BGcolorBlue));
        }

        private delegate void showFilesInListViewCallback(string actualPath);

        private void FSW_Changed(object sender, System.IO.FileSystemEventArgs e) {
            // Watcher events arrive on a worker thread, so the rebuild is marshalled onto the UI
            // thread that owns the listbox. Invoke blocks the watcher thread until the rebuild
            // finishes.
            App.Current.Dispatcher.Invoke(new Action(() => createFileList())); 
        }

        /// <summary>
        /// A folder that can't be watched (no medium, no access) stops the watcher, so the old
        /// folder's changes don't refill the list.
        /// </summary>
        private void setFileWatcher(string actualPath) {
            // An empty path leaves the watcher as it was.
            if (actualPath.Length > 0) {
                try {
                    fsw.Path = actualPath;
                    // The "*.*" filter watches every file, so changes to non-.asm files also
                    // trigger a rebuild.
                    fsw.Filter = "*.*";
                    fsw.EnableRaisingEvents = true;
                }
                catch (Exception ex) when (ex is ArgumentException || ex is IOException) {
                    fsw.EnableRaisingEvents = false;
                }
            }
        }

        public void updatePath() {
            singvar = SingVar.getInstance();
            path = singvar.LastPath;
            if (path.EndsWith("\\") == false) path = path + "\\";
            path = singvar.LastPath;
            if (path.EndsWith("\\") == false) path = path + "\\";
            createFileList();
            setFileWatcher(path);
        }

        public void update() {
            createFileList();
        }

        public void setFontsize(int size) {
            listbox.FontSize = size;
            comboBox1.FontSize = size;
            lPath.FontSize = size;
            laufwerk.FontSize = size;
        }

        public void setBrowserVisible(bool visible) {
            browserVisible = visible;
            if (visible == true) {
                // Row 3 takes the remaining space when shown and collapses to zero height when
                // hidden.
                grid.RowDefinitions[3].Height = new GridLength(1, GridUnitType.Star);
            }
            else {
                grid.RowDefinitions[3].Height = new GridLength(0);
            }
        }

        private void listbox_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
            FileObject fo;
            fo = (FileObject)listbox.SelectedItem;
            if (fo != null) {
                if (fo.isParent) {
                    // Path ends with a backslash, so GetParent returns the folder itself, and
                    // .Parent is needed to go up. For example, "C:\a\b\" gives "C:\a\b" and then
                    // "C:\a".
                    DirectoryInfo parentDir = Directory.GetParent(path);                    
                    path = parentDir.Parent.FullName;                    
                    if (path.EndsWith("\\") == false) path = path + "\\";
                    // Setting LastPath persists the folder, and updatePath reads it back from
                    // SingVar.
                    SingVar.getInstance().LastPath = path;
                    updatePath();
                }
                else if (fo.isDir) {
                    path = path + fo.name + "\\";
                    SingVar.getInstance().LastPath = path;
                    updatePath();
                }
                else {
                    middleware.insertFile(path + fo.name);
                }
            }
        }

        private void listbox_KeyDown(object sender, KeyEventArgs e) {
            // Delete, F2 and Insert act on the listbox, and Handled keeps the key from going
            // further.
            if (Keyboard.IsKeyDown(Key.Delete) == true) { deletFile(); e.Handled = true; }
            else if (Keyboard.IsKeyDown(Key.F2) == true) { renameFileF2(); e.Handled = true; }
            else if (Keyboard.IsKeyDown(Key.Insert) == true) { newFolder(); e.Handled = true; }
        }

        private void newFolder() {
            FReadString freadstring;
            if (path.Equals("") == false) {
                if (path.EndsWith("\\") == false) path = path + "\\";                
                freadstring = new FReadString(parent, "Neuer Ordner", "Ordnername");
                freadstring.ShowDialog();
                if (freadstring.Retcode == true) {
                    // The new folder is not added here; the watcher's Created event triggers the
                    // rebuild.
                    System.IO.Directory.CreateDirectory(path + freadstring.tInput.Text.Trim());
                }
            }
        }

        private void deletFile() {
            if (listbox.SelectedIndex >= 0) {
                FileObject fo = (FileObject)listbox.SelectedItem;
                // Only the selected entry is deleted.
                if (Basis.readYesNoCancel("Do you really want to delete this file(s)?\r\n" + fo.name, "Delete") == MessageBoxResult.Yes) {
                    string fullname = path + fo.name;
                    if (System.IO.File.Exists(fullname)) {
                        System.IO.File.Delete(fullname);

                        // Deleting an .asm file also removes a file of the same name with the
                        // "css" extension, when one exists.
                        fullname = Basis.changeFilenameExt(path + fo.name, "css");
                        if (System.IO.File.Exists(fullname)) {
                            System.IO.File.Delete(fullname);
                        }
                    }
                    if (System.IO.Directory.Exists(fullname)) {
                        // Only an empty folder is deleted; a full one, and "..", are refused.
                        try {
                            System.IO.Directory.Delete(fullname);
                        }
                        catch (IOException ex) {
                            Basis.ErrorMsg(ex.Message, "Löschen");
                        }
                    }
                }
            }
        }

        public void renameFileF2() {
            if (listbox.SelectedIndex >= 0) {
                FileObject fo = (FileObject)listbox.SelectedItem;
                string vvon = path + fo.name;
                string filename;
                // Path is an out argument, so this call reassigns the control's current-folder
                // field.
                Basis.splitFilename(vvon, out path, out filename);
                FRenameWindow frw = new FRenameWindow(parent, filename, fo.isDir);
                frw.ShowDialog();
                if (frw.Retcode == true) {
                    string bis = frw.tBis.Text.Trim();
                    string vnbis;
                    // A target containing a backslash is taken as a full path; otherwise it is
                    // joined with the current folder.
                    if (bis.IndexOf("\\") >= 0) 
                        vnbis = bis; 
                    else 
                        vnbis = path + bis;
                    try {
                        if (fo.isDir) System.IO.Directory.Move(vvon, vnbis);
                        else System.IO.File.Move(vvon, vnbis);
                    }
                    catch (IOException ex) {
                        Basis.ErrorMsg(ex.Message, "Umbenennen");
                    }
                }
            }
        }

        private void createFileList() {
            listbox.Items.Clear();
            // A drive root such as "C:\" has length 3 and gets no ".." entry, while "C:\src\"
            // (length 7) does.
            if(path.Length>3) listbox.Items.Add(new FileObject("..", false, true));
            // The setting chooses between the full path and a short form from Basis.getLastPath;
            // the tooltip shows the full path either way.
            if (singvar.StartDirComplete) {
                lPath.Content = path;
                lPath.ToolTip = path;
            }
            else {
                lPath.Content = "Akt. Dir: " + Basis.getLastPath(path);
                lPath.ToolTip = path;
            }

            // A drive without a medium or a folder without access shows only "..".
            try {
                string[] folders = System.IO.Directory.GetDirectories(path);
                foreach (string folder in folders) {
                    listbox.Items.Add(new FileObject(Basis.getFilename(folder), true, false));
                }

                // Only .asm files are listed, after all subfolders.
                string[] files = System.IO.Directory.GetFiles(path, "*.asm");
                foreach (string filename in files) {
                    listbox.Items.Add(new FileObject(Basis.getFilename(filename), false, false));
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException) {
                Basis.ErrorMsg(ex.Message, "Dateiliste");
            }
            // Two alternation indexes let the item style alternate row appearance.
            listbox.AlternationCount = 2;
        }

        // Ermittelt alle logischen Laufwerke
        private void insertLogicalDrives() {
            try {
                comboBox1.Items.Clear();
                string[] drives = System.IO.Directory.GetLogicalDrives();
                foreach (string drive in drives) {
                    comboBox1.Items.Add(drive);
                }
                // These three names are not paths; comboBox1_SelectionChanged maps them to
                // folders.
                comboBox1.Items.Add("Desktop");
                comboBox1.Items.Add("Meine Dokumente");
                comboBox1.Items.Add("Downloads");
            }
            catch (System.IO.IOException) {
                Console.WriteLine("An I/O error occurs.");
            }
            catch (System.Security.SecurityException) {
                Console.WriteLine("The caller does not have the required permission.");
            }
        }

        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            string laufwerk = (string)comboBox1.SelectedItem;
            if (laufwerk.Equals("Desktop")) {
                path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                
            }
            else if (laufwerk.Equals("Meine Dokumente")) {
                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else if (laufwerk.Equals("Downloads")) {
                path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                path = path.Replace("Desktop", "Downloads");

            }
            else {
                path = laufwerk;
            }
            // Drive strings already end with a backslash, but special-folder paths do not, so one
            // is appended here.
            if (path.EndsWith("\\") == false) path = path + "\\";
            SingVar.getInstance().LastPath = path;
            updatePath();
        }
    }
}
