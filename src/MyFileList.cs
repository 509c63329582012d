/*
 * Shows a file browser for assembly sources, with a path label at the top, a drive and shortcut
 * selector at the bottom, and the current folder's subfolders and .asm files in between. The
 * current folder is kept in path, which always ends in a backslash so that names can be appended
 * directly. Double-clicking a folder or the parent entry, or choosing a combo box entry, changes
 * path and rebuilds the list. Double-clicking a file hands its full path to the middleware.
 */
using System.Windows.Controls;
using System.Windows;
using System;
using System.IO;

namespace AsmIDE {

    class MyFileList : DockPanel {

        private ListBox listbox;
        private ComboBox comboBox1;

        /// <summary>
        /// Current folder; every assignment in this class leaves a trailing backslash, so path +
        /// name forms a valid child path.
        /// </summary>
        private string path;

        private Label lPath;

        private SingVar singvar;

        private IMiddleware middleware;

        public void setFontsize(int size)
        {
            this.listbox.FontSize = size;
            this.comboBox1.FontSize = size;
            this.lPath.FontSize = size;
            this.laufwerk.FontSize = size;
        }

        private Label laufwerk = new Label();

        public MyFileList(IMiddleware middleware) : base()
        {
            this.middleware = middleware;
            this.singvar = SingVar.getInstance();

            //--aktuelles Verzeichnis finden
            this.path = Environment.CurrentDirectory;
            if (!path.EndsWith("\\")) path += "\\";

            //--allgemeine Forms Sachen
            this.LastChildFill = true;
            this.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            this.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

            //--aktivesVerzeichnis---------------
            this.lPath = new Label();
            lPath.Content = "Path";
            WrapPanel panel0 = new WrapPanel();
            panel0.HorizontalAlignment = HorizontalAlignment.Left;
            panel0.Children.Add(lPath);
            DockPanel.SetDock(panel0, Dock.Top);
            this.Children.Add(panel0);
            //-----------------------------------

            //--Laufwerke----------------------
            WrapPanel panelDrives = new WrapPanel();
            this.comboBox1 = new ComboBox();
            this.insertLogicalDrives();
            
            this.laufwerk.Content = "Laufwerke:";
            panelDrives.Children.Add(laufwerk);
            panelDrives.Children.Add(comboBox1);
            DockPanel.SetDock(panelDrives, Dock.Bottom);
            this.Children.Add(panelDrives);
            //-----------------------------------

            //ListBox----------------------------
            this.listbox = new ListBox();
            // Although it is docked to the bottom, the list box is the last child and
            // LastChildFill is true, so it fills the space left between the path label and the
            // drive panel.
            DockPanel.SetDock(this.listbox, Dock.Bottom);
            this.Children.Add(this.listbox);
            createFileList();
            //-----------------------------------

            this.listbox.MouseDoubleClick += listbox_MouseDoubleClick;

            this.comboBox1.SelectionChanged += comboBox1_SelectionChanged;
        }

        private void createFileList()
        {
            listbox.Items.Clear();
            // A drive root such as C:\ has length 3 and gets no parent entry, while C:\Work\
            // (length 8) does.
            if (this.path.Length > 3)
            {
                this.listbox.Items.Add(new FileObject("..", false, true));
            }
           
            // With StartDirComplete set, the label shows the full path; otherwise it shows the
            // result of Basis.getLastPath with a current-directory prefix.
            if (singvar.StartDirComplete)
            {
                this.lPath.Content = path;
                this.lPath.ToolTip = path;
            }
            else
            {
                this.lPath.Content = "Akt. Dir: " + Basis.getLastPath(path);
                this.lPath.ToolTip = Basis.getLastPath(path);
            }
            //FileList in der ListBox einfügen---------------------------------
            // A drive without a medium or a folder without access shows only "..".
            try
            {
                // Folders are listed before files. The *.asm pattern also matches longer
                // extensions that start with .asm, such as .asmx, as Directory.GetFiles does for
                // three-letter extensions.
                string[] dirlist = System.IO.Directory.GetDirectories(path);
                foreach (string curWork in dirlist)
                {
                    listbox.Items.Add(new FileObject(Basis.getFilename(curWork), true, false));
                }

                string[] filelist = System.IO.Directory.GetFiles(path, "*.asm");
                foreach (string curWork in filelist)
                {
                    listbox.Items.Add(new FileObject(Basis.getFilename(curWork), false, false));
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                Basis.ErrorMsg(ex.Message, "Dateiliste");
            }
            //---------------------------------------
        }

        private void listbox_MouseDoubleClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // SelectedItem is null when nothing is selected, and the double-click then does
            // nothing.
            FileObject curWork = (FileObject)(listbox.SelectedItem);
            if (curWork != null)
            {
                if (curWork.isParent)
                {
                    //--Zurück zum Elternverzeichnis
                    DirectoryInfo parent = Directory.GetParent(this.path);
                    path = parent.Parent.FullName;
                    if (!path.EndsWith("\\")) path += "\\"; //Bestimmte Verzeichnisse werden ohne \\ am Ende übergeben, z.B. c:
                    createFileList();
                }
               else if (curWork.isDir)
                {
                    // path already ends in a backslash, so appending the name and another
                    // backslash keeps that rule, e.g. C:\Work\ becomes C:\Work\Sub\.
                    this.path = this.path + curWork.name + "\\";
                    createFileList();
                }
                else
                {
                    //--Datei auswählen, aufmachen------
                    this.middleware.insertFile(this.path + curWork.name);
                }
            }
        }

        private void comboBox1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            string selected = (string)comboBox1.SelectedItem;
            // Only the three shortcut names added by insertLogicalDrives are mapped to special
            // folders; any other entry is a drive root such as C:\ and is used as is.
            if (selected.Equals("Desktop"))
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            }
            else if (selected.Equals("Meine Dokumente"))
            {
                path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else if (selected.Equals("Downloads"))
            {
                // Downloads is derived from the desktop folder by replacing every occurrence of
                // Desktop, e.g. C:\Users\me\Desktop becomes C:\Users\me\Downloads.
                path = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                path = path.Replace("Desktop", "Downloads");
            }
            else
                path = selected;
            // Paths from GetFolderPath lack the trailing backslash that path must carry, while
            // drive roots already have it.
            if (!path.EndsWith("\\")) path += "\\";
            createFileList();
        }

        //Insert logical drive names for computer
        private void insertLogicalDrives()
        {
            try
            {
                // Clearing first keeps repeated calls from duplicating entries; on an exception
                // the box keeps whatever was added before it.
                this.comboBox1.Items.Clear();
                foreach (string drive in Directory.GetLogicalDrives())
                {
                    comboBox1.Items.Add(drive);
                }
                comboBox1.Items.Add("Desktop");
                comboBox1.Items.Add("Meine Dokumente");
                comboBox1.Items.Add("Downloads");
            }
            catch (System.IO.IOException)
            {
                Console.WriteLine("An I/O error occurs.");
            }
            catch (System.Security.SecurityException)
            {
                Console.WriteLine("The caller does not have the required permission.");
            }
        }

        public void update()
        {

        }
    }
}
