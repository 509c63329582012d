/*
 * Main window of an assembly editor: tabs of MyTextBox editors, each tied through a Modell to one
 * file, plus an output box at the bottom and a file list on the left. Window_Loaded builds these
 * controls, restores window bounds and font size, opens the first .asm file named on the command
 * line and binds the menu commands. Edit commands go to the output box while it is active and
 * otherwise to the selected tab's editor. Settings such as word wrap, colours, Win64 and window
 * bounds are shared through the SingVar singleton, and the font size is also kept in the registry.
 * Closing prompts for each modified tab, and Closed writes the window bounds back into SingVar.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;

namespace AsmIDE
{
    public partial class MainWindow : Window, IMiddleware, IDeleteTabExecuted
    {
        /// <summary>
        /// Bottom text box. StartExecuted writes the debugger's result text into it, and the
        /// clipboard and undo commands act on it instead of the tab editor while it is active.
        /// </summary>
        private MyTextBox editError;
        /// <summary>
        /// Left-hand file list. Its init call receives this window twice.
        /// </summary>
        private MyFileList2 filelistLeft;
        /// <summary>
        /// Search text from the last search dialog confirmed with a positive result. SearchAgain
        /// does not read it; it calls the editor's own searchAgain.
        /// </summary>
        private string search = "";
        private bool ignoreCase;
        /// <summary>
        /// Current font size in points. New tabs, the output box, the file list, the toolbar and
        /// the menu all take this size.
        /// </summary>
        private int fontsize;
        /// <summary>
        /// Counter for tab numbers. It is pre-incremented, so the first tab gets 1, and it never
        /// decreases, so a number is not reused after its tab closes. DeleteTabExecuted finds tabs
        /// by this number.
        /// </summary>
        private int tabnr;

        public MainWindow()
        {
            InitializeComponent();

            // When the SingVar flag is not set, a modal version dialog opens. ShowDialog blocks,
            // so the main window appears only after that dialog closes.
            if (!SingVar.getInstance().isSetwin3264)
            {
                var versionWindow64 = new FWindowsVersion64();
                versionWindow64.ShowDialog();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts with 12 pt and its menu item checked. The registry value read further down
            // can replace both.
            fontsize = 12;
            mnFont12pg.IsChecked = true;
            editError = new MyTextBox(3, false, null);
            canvasBottom.HorizontalAlignment = HorizontalAlignment.Stretch;
            canvasBottom.VerticalAlignment = VerticalAlignment.Stretch;
            // The output box fills the bottom canvas. Its visibility is decided further down by
            // the Win64 setting.
            canvasBottom.Children.Add(editError);

            filelistLeft = new MyFileList2();
            filelistLeft.init(this, this);
            filelistLeft.setFontsize(fontsize);
            listLeft.Children.Add(filelistLeft);

            var env = SingVar.getInstance();

            // Saved bounds are used only once Setting is true, which Window_Closed does on exit.
            if (env.Setting)
            {
                int screenWidth = (int)SystemParameters.PrimaryScreenWidth;
                int screenHeight = (int)SystemParameters.PrimaryScreenHeight;

                // Each axis is restored only if the saved window lies within the primary screen on
                // that axis. Example: screen height 1080, saved Top 900 and Height 300 gives 1200
                // > 1080, so the default top and height stay. Top 100 with Height 700 gives 800,
                // which passes. Width and left are checked separately, so one axis can be restored
                // without the other.
                if (env.Top <= screenHeight && (env.Top + env.Height) <= screenHeight)
                {
                    Top = env.Top;
                    Height = env.Height;
                }

                if (env.Left <= screenWidth && (env.Left + env.Width) <= screenWidth)
                {
                    Left = env.Left;
                    Width = env.Width;
                }

            }

            // The output box always wraps, whatever the saved word-wrap setting is. Only the menu
            // check mark follows the setting.
            editError.WordWrap = true;
            mnWordWrap.IsChecked = env.WordWrap;

            string[] args = Environment.GetCommandLineArgs();
            // Index 0 of GetCommandLineArgs is the program's own path, so the scan starts at 1.
            for (int i = 1; i < args.Length; i++)
            {
                string s = args[i];

                // The extension is lower-cased and compared with "asm" without a dot, so
                // "TEST.ASM" matches. The file must also exist.
                if ((Basis.getFilenameExt(s).ToLower().Equals("asm")) && (System.IO.File.Exists(s)))
                {
                    insertFile(s);
                    // Only the first matching argument is opened; later .asm arguments are
                    // ignored.
                    break;
                }
            }

            // Commands bound without CheckCanExecuted are always enabled. All others are enabled
            // only while at least one tab is open.
            this.CommandBindings.Add(new CommandBinding(MyCommands.Newfile, NewExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Openfile, OpenExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Savefile, SaveExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.SaveAsfile, SaveAsExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Undo, UndoExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Redo, RedoExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Copy, CopyExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Paste, PasteExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Cut, CutExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Selectall, SelectallExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Search, SearchExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.SearchAgain, SearchAgainExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Start, StartExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.StartCalc, StartCalcExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.NewInstanz, NewInstanzExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Close, CloseExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.FormatASM, FormatASMExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Wordwrap, WordwrapExecuted, CheckCanExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.StandardProfi, StandardProfiwrapExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Optionen, OptionenExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.ProgInfo, ProgInfoExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Help, HelpExecuted));
            this.CommandBindings.Add(new CommandBinding(MyCommands.Help_DosBox, Help_DosBoxExecuted));

            // A positive stored size replaces the 12 pt default. A value of zero or below leaves
            // the defaults as they are.
            var fontSize = Basis.ReadRegInt(SingVar.C_REG_ADR, "\\FontSize");
            if (fontSize > 0)
            {
                // The 12 pt check is cleared first. A stored size that is not one of the even
                // sizes from 8 to 40 is still applied, but then no font item is checked; 15, for
                // example, checks nothing.
                mnFont12pg.IsChecked = false;
                fontsize = fontSize;
                // setfontsize also writes the value back to the registry, so the size just read is
                // stored again unchanged.
                setfontsize(fontSize);
                switch (fontSize)
                {
                    case 8:
                        mnFont8pg.IsChecked = true;
                        break;
                    case 10:
                        mnFont10pg.IsChecked = true;
                        break;
                    case 12:
                        mnFont12pg.IsChecked = true;
                        break;
                    case 14:
                        mnFont14pg.IsChecked = true;
                        break;
                    case 16:
                        mnFont16pg.IsChecked = true;
                        break;
                    case 18:
                        mnFont18pg.IsChecked = true;
                        break;
                    case 20:
                        mnFont20pg.IsChecked = true;
                        break;
                    case 22:
                        mnFont22pg.IsChecked = true;
                        break;
                    case 24:
                        mnFont24pg.IsChecked = true;
                        break;
                    case 26:
                        mnFont26pg.IsChecked = true;
                        break;
                    case 28:
                        mnFont28pg.IsChecked = true;
                        break;
                    case 30:
                        mnFont30pg.IsChecked = true;
                        break;
                    case 32:
                        mnFont32pg.IsChecked = true;
                        break;
                    case 34:
                        mnFont34pg.IsChecked = true;
                        break;
                    case 36:
                        mnFont36pg.IsChecked = true;
                        break;
                    case 38:
                        mnFont38pg.IsChecked = true;
                        break;
                    case 40:
                        mnFont40pg.IsChecked = true;
                        break;
                }
            }

            // With Win64 set, the output box and its canvas are hidden and grid row 1 is given
            // zero height so the editors use the whole height.
            if (env.Win64)
            {
                editError.Visibility = Visibility.Collapsed;
                canvasBottom.Visibility = Visibility.Collapsed;
                splitContainer1.RowDefinitions[1].Height = new GridLength(0);
            }
            else
            {
                editError.Visibility = Visibility.Visible;
                canvasBottom.Visibility = Visibility.Visible;
            }
            // Called after filelistLeft exists, because setColors also recolours the file list.
            setColors();

            // Every 250 ms the timer refreshes line numbers and makes WPF re-ask CanExecute. Save,
            // Undo and similar commands therefore switch on or off soon after tabs open or close,
            // without further input.
            var dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = TimeSpan.FromMilliseconds(250);
            dispatcherTimer.Start();

        }

        /// <summary>
        /// Aktualisiert die Zeilennummern aller Editoren und den Zustand der Befehle.
        /// </summary>
        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            foreach (object item in tabcontrol.Items)
            {
                // Every tab item is assumed to be a MyTabItem holding a MyTextBox. insertFile is
                // the place in this class that adds tabs, and it always builds that pair.
                var myTabItem = (MyTabItem)item;
                var myTextBox = (MyTextBox)myTabItem.Content;
                myTextBox.setLineNummer();
            }
            // Forces every command binding to call its CanExecute handler again, so
            // CheckCanExecuted sees the current tab count.
            CommandManager.InvalidateRequerySuggested();
        }

        private void CheckCanExecuted(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enables the command whenever any tab is open, whichever control has focus.
            e.CanExecute = (tabcontrol.Items.Count > 0);
        }

        public void insertFile(string filename)
        {
            // The tab number comes from tabnr, so its close request can be matched in
            // DeleteTabExecuted.
            var item = new MyTabItem(this, ++tabnr);
            item.Title = Basis.getFilename(filename);
            item.FontSize = fontsize;
            var modell = new Modell(item, filename);
            var editor = new MyTextBox(1, true, modell);
            item.Content = editor;
            // The tab is added before the editor loads the file. loadFile therefore runs on an
            // editor already placed in the tab control.
            tabcontrol.Items.Add(item);
            // The editor is marked unmodified before loading. Whether loading itself changes this
            // flag is up to MyTextBox.
            editor.Modified = false;
            editor.WordWrap = SingVar.getInstance().WordWrap;
            editor.setFontsize(fontsize);
            editor.loadFile(filename);
            // The tab's font size is set a second time after loading, with the same value as
            // before.
            item.FontSize = fontsize;
            item.Focus();
        }

        private void NewExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new FNewFile(this);
            dialog.ShowDialog();
            // A retcode of 0 or below means the dialog was left without a choice, and nothing is
            // written or opened. A positive retcode chooses the template that writeFile writes.
            if (dialog.retcode > 0)
            {
                var filename = dialog.filename;
                var art = dialog.retcode;
                // The template file is written to disk first, so insertFile then loads it like any
                // existing file.
                writeFile(filename, art);
                insertFile(filename);
            }
        }

        private void OpenExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var dlg = new OpenFileDialog();
            dlg.Filter = "ASM-Dateien (*.asm)|*.asm|Alle Dateien (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.DefaultExt = ".asm";
            dlg.InitialDirectory = "";
            // Several files can be chosen. Each one is opened in its own new tab, in the order the
            // dialog returns them.
            dlg.Multiselect = true;
            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == true)
            {
                foreach (string sFilename in dlg.FileNames)
                {
                    insertFile(sFilename);
                }
            }
        }

        private void SaveExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var editor = getActiveEditor();
            if (editor != null)
            {
                var modell = editor.getModell();
                // A model with a file name saves directly. Otherwise Save falls through to the
                // Save As dialog.
                if (modell.Filename != null)
                {
                    modell.saveFile();
                }
                else
                {
                    SaveAsExecuted(sender, e);
                }
            }
        }

        private void SaveAsExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var editor = getActiveEditor();

            var dlg = new SaveFileDialog();
            dlg.Title = "Speichern unter";
            dlg.Filter = "ASM Dateien (*.asm)|*.asm|Alle Dateien (*.*)|*.*";
            dlg.FilterIndex = 1;
            dlg.DefaultExt = ".asm";
            // With an editor and a non-empty file name, the dialog starts in that file's folder
            // with the name filled in. Otherwise it starts in the process's current directory.
            if ((editor != null) && (editor.getModell().Filename.Length > 0))
            {
                dlg.InitialDirectory = Basis.getPath(editor.getModell().Filename);
                dlg.FileName = editor.getModell().Filename;
            }
            else
            {
                dlg.InitialDirectory = Environment.CurrentDirectory;
            }

            dlg.RestoreDirectory = true;

            if (dlg.ShowDialog() == true)
            {
                // The chosen name is given to the active editor's model and saved there. With no
                // editor, confirming the dialog does nothing.
                if (editor != null)
                {
                    var modell = editor.getModell();
                    modell.Filename = dlg.FileName;
                    modell.saveFile();
                }
            }
        }

        /// <summary>
        /// Writes one of three fixed assembler source templates for typ 1, 2 or 3. Any other typ
        /// leaves the builder empty, and an empty file is written. File.WriteAllText replaces a
        /// file that already exists at that path.
        /// </summary>
        private void writeFile(string filename, int typ)
        {
            var data = new StringBuilder();

            switch (typ)
            {
                #region vorlage1

                // Template 1: a bare program frame with stack, data and code segments that loads
                // DS and returns to DOS through int 21h.
                case 1:
                    data.AppendLine("stack_seg segment para stack 'stack'");
                    data.AppendLine("        db 100 dup(66h)");
                    data.AppendLine("stack_seg ends");
                    data.AppendLine("");
                    data.AppendLine("data_seg segment 'data'");
                    data.AppendLine("");
                    data.AppendLine("data_seg ends");
                    data.AppendLine("");
                    data.AppendLine("prog_seg segment 'prog'");
                    data.AppendLine("assume cs:prog_seg, ds:data_seg, ss:stack_seg");
                    data.AppendLine("");
                    data.AppendLine("start:  mov ax,data_seg");
                    data.AppendLine("	mov ds,ax");
                    data.AppendLine("");
                    data.AppendLine("");
                    data.AppendLine("	mov al,0h");
                    data.AppendLine("	mov ah,4ch");
                    data.AppendLine("	int 21h");
                    data.AppendLine("prog_seg ends");
                    data.AppendLine("end start");
                    break;

                #endregion vorlage1

                #region vorlage 2

                // Template 2: the same frame with prepared data tables and numbered exercise
                // comments, each followed by blank lines for the answer.
                case 2:
                data.AppendLine("stack_seg segment para stack 'stack'");
                data.AppendLine("        db 100 dup(66h)");
                data.AppendLine("stack_seg ends");
                data.AppendLine("");
                data.AppendLine("data_seg segment 'data'");
                data.AppendLine("        MW  dw 0");
                data.AppendLine("        MW1 db 20h,10h,00,0F8h,0F0h,0E8h,0E0h,0D8h,0D0h,0C8h");
                data.AppendLine("            db 0C0h,48h,50h,58h,60h,68h,70h,78h,78h,78h");
                data.AppendLine("        MW2 db 20h,10h,00,0F8h,0F0h,0E8h,0E0h,0D8h,0D0h,0C8h");
                data.AppendLine("            db 0C0h,48h,50h,58h,60h,68h,70h,78h,80h,88h");
                data.AppendLine("            db '33h'");
                data.AppendLine("        MW3 db 20 dup(33h)");
                data.AppendLine("            db '44h'");
                data.AppendLine("        MW4 db 20 dup(44h)");
                data.AppendLine("            db '55h'");
                data.AppendLine("        MW5 dw 20 dup(55h)");
                data.AppendLine("            db '66h'");
                data.AppendLine("        MW6 db 20 dup(66h)");
                data.AppendLine("            dw 'FFFFh'");
                data.AppendLine("        SINTAB db 00,08,16,23,31,38,44,51,57,62,67,71,74,77,78,79,80");
                data.AppendLine("               db 79,78,77,74,71,67,62,57,51,44,38,31,23,16,08,0");
                data.AppendLine("        Pos1   dw 0   ; speichert die erste Position 4");
                data.AppendLine("        Pos2   dw 0   ; speichert die erste Position 13h");
                data.AppendLine("        Anzahl dw 0   ; speichert die Anzahl der Elemente=10h");
                data.AppendLine("          ;   mov Pos1, AX       mov  AX, Pos1");
                data.AppendLine("data_seg ends");
                data.AppendLine("");
                data.AppendLine("prog_seg segment 'prog'");
                data.AppendLine("assume cs:prog_seg, ds:data_seg, ss:stack_seg");
                data.AppendLine("");
                data.AppendLine("start:  mov ax,data_seg");
                data.AppendLine("	mov ds,ax");
                data.AppendLine("  ; 1. Aufgabe : suche die Unterschiede in MW1 und MW2");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("  ; 2. Aufgabe : suche die erste Null in MW1");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("  ; 3. Aufgabe : kopiere die ausgewaehlten Byte \"komplett\" nach MW3");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("  ; 4. Aufgabe : kopieren Sie die MW3 nach MW4, aber durch 4 geteilt!");
                data.AppendLine("  ;              Dringend die Aufgabenstellung lesen");
                data.AppendLine("");
                data.AppendLine("  ; 5. Aufgabe : Multiplizieren Sie alle MW4 mit 29h und speichern Sie diese in MW5");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("  ; 6. Aufgabe : Alle MW4 bekommen einen Funktionswert aus SINTAB mit Hilfe von XLAT.");
                data.AppendLine("  ;              Speichern in MW6");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("  ; 7. Aufgabe : Makro mit Parameter Zeile und Anzahl zur Ausgabe");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("");
                data.AppendLine("	mov al,0h");
                data.AppendLine("	mov ah,4ch");
                data.AppendLine("	int 21h");
                data.AppendLine("prog_seg ends");
                data.AppendLine("end start");
                break;

                #endregion vorlage 2

                #region vorlage 3

                // Template 3: a simplified-segment (.model small) CPUID program. The "??"
                // placeholders are written literally and are meant to be filled in by hand.
                case 3:
                    data.AppendLine(";*****************************************************");
                    data.AppendLine("; CPUID.asm *");
                    data.AppendLine(";----------------------------------------------------*");
                    data.AppendLine(".model small");
                    data.AppendLine(".stack 100h");
                    data.AppendLine(".data");
                    data.AppendLine("memo DW 30 DUP (?)");
                    data.AppendLine(".code");
                    data.AppendLine(".586");

                    data.AppendLine("start: mov ax,@data");
                    data.AppendLine("mov ds,ax");
                    data.AppendLine("mov eax, ?????H");
                    data.AppendLine("CPUID");

                    data.AppendLine("mov dword ptr memo, ??x");
                    data.AppendLine("mov dword ptr memo+4, ??x");
                    data.AppendLine("mov dword ptr memo+8, ??x");
                    data.AppendLine("mov dword ptr memo+12, ??x");
                    data.AppendLine("mov dx, offset memo");
                    data.AppendLine("mov cx, 12");
                    data.AppendLine("mov bx, 02");
                    data.AppendLine("mov ah, 40H");
                    data.AppendLine("INT 21H");
                    data.AppendLine("");
                    data.AppendLine("mov ah,??h");
                    data.AppendLine("int ??h");

                    data.AppendLine("end start");
                    break;

                    #endregion vorlage 3
            }
            // AppendLine ends each line with Environment.NewLine, so the file gets the platform's
            // line endings.
            System.IO.File.WriteAllText(filename, data.ToString());
        }

        /// <summary>
        /// Returns the editor in the selected tab, or null when no tab exists. Every command that
        /// works on "the current file" starts here.
        /// </summary>
        private MyTextBox getActiveEditor()
        {
            if (tabcontrol.Items.Count > 0)
            {
                var myTabItem = (MyTabItem)tabcontrol.Items[tabcontrol.SelectedIndex];
                return (MyTextBox)myTabItem.Content;
            }
            return null;
        }

        private void UndoExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // When the output box is active, Undo acts on it rather than the tab editor. Redo,
            // Copy, Paste, Cut and Select All below use the same routing.
            if (editError.isActive())
            {
                editError.undoClick();
            }
            else
            {
                var editor = getActiveEditor();
                if (editor != null)
                {
                    editor.undoClick();
                }
            }
        }

        private void RedoExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (editError.isActive())
            {
                editError.redoClick();
            }
            else
            {
                var editor = getActiveEditor();
                if (editor != null)
                {
                    editor.redoClick();
                }
            }
        }

        private void CopyExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (editError.isActive())
            {
                editError.Copy();
            }
            else
            {
                var editor = getActiveEditor();
                if (editor != null)
                {
                    editor.Copy();
                }
            }
        }

        private void PasteExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (editError.isActive())
            {
                editError.Paste();
            }
            else
            {
                var editor = getActiveEditor();
                if (editor != null)
                {
                    editor.Paste();
                }
            }
        }

        private void CutExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (editError.isActive())
            {
                editError.Cut();
            }
            else
            {
                var editor = getActiveEditor();
                if (editor != null)
                {
                    editor.Cut();
                }
            }
        }

        private void SelectallExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (editError.isActive())
            {
                editError.SelectAll();
            }
            else
            {
                var editor = getActiveEditor();
                if (editor != null)
                {
                    editor.SelectAll();
                }
            }
        }

        /// <summary>
        /// Handles a close request for the tab numbered nr, the number given out in insertFile, by
        /// searching the tabs for it rather than using its position.
        /// </summary>
        public void DeleteTabExecuted(int nr)
        {
            if (tabcontrol.Items.Count > 0)
            {
                for (int i = 0; i < tabcontrol.Items.Count; i++)
                {
                    var item = (MyTabItem)tabcontrol.Items[i];
                    if (item.Nr == nr)
                    {
                        var editor = (MyTextBox)item.Content;
                        if (editor.Modified)
                        {
                            // Yes saves and then closes, No closes without saving, and Cancel
                            // returns with the tab still open.
                            MessageBoxResult res = Basis.readYesNoCancel("Sollen die Änderungen der Datei vor dem Schließen gespeichert werden?\r\n" +
                                                                         editor.Filename, "Schließen des Fensters");
                            if (res == MessageBoxResult.Cancel)
                            {
                                return;
                            }

                            if (res == MessageBoxResult.Yes)
                            {
                                var modell = editor.getModell();
                                if (modell.Filename != null)
                                {
                                    modell.saveFile();
                                }
                                else
                                {
                                    // SaveAsExecuted is called with null arguments; it reads
                                    // neither of them. It saves whatever editor is currently
                                    // selected.
                                    SaveAsExecuted(null, null);
                                }
                            }
                            // The tab is removed whether or not the Yes branch ran, so No and Yes
                            // both close it.
                            tabcontrol.Items.RemoveAt(i);
                        }
                        else
                        {
                            tabcontrol.Items.RemoveAt(i);
                        }
                    }
                }
            }
        }

        private void SearchExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Search, Search Again and Format refuse to run while the output box is active, and
            // show a warning asking the user to click into an editor.
            if (editError.isActive())
            {
                MessageBox.Show("Es war kein Editor aktiviert\r\nBitte in einen Editor klicken", "Suchen",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            var editor = getActiveEditor();
            if (editor != null)
            {
                var dialog = new FSearch(this);
                dialog.ShowDialog();
                // Only a confirmed dialog changes anything. The text and case option are stored
                // here and given to the editor, which then runs the search.
                if (dialog.Result)
                {
                    search = dialog.SearchString;
                    ignoreCase = dialog.IgnoreCase;
                    editor.Search = search;
                    editor.searchText(search, ignoreCase);
                }
            }
        }

        private void SearchAgainExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (editError.isActive())
            {
                MessageBox.Show("Es war kein Editor aktiviert\r\nBitte in einen Editor klicken", "Suchen",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            var editor = getActiveEditor();
            if (editor != null)
            {
                // Repeats the search using the editor's own Search text, which was set when the
                // dialog was last confirmed in that editor.
                editor.searchAgain();
            }
        }

        private void FormatASMExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (editError.isActive())
            {
                MessageBox.Show("Es war kein Editor aktiviert\r\nBitte in einen Editor klicken", "Suchen",
                    MessageBoxButton.OK,
                    MessageBoxImage.Warning);
                return;
            }

            var editor = getActiveEditor();
            if (editor != null)
            {
                editor.format();
            }
        }

        private void NewInstanzExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var proc = new System.Diagnostics.Process();
            // Starts another copy of the program by the relative name Assembler.exe, resolved the
            // way Process.Start resolves it, with no arguments. No tabs are passed on.
            proc.StartInfo.FileName = @"Assembler.exe";
            proc.StartInfo.Arguments = "";
            proc.Start();
        }

        private void CloseExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            this.Close();
        }

        private void WordwrapExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var env = SingVar.getInstance();
            // Flips the menu check mark and stores the new state in SingVar, so tabs opened later
            // also use it through insertFile, and applies it to every open tab.
            mnWordWrap.IsChecked = !mnWordWrap.IsChecked;
            env.WordWrap = mnWordWrap.IsChecked;
            foreach (object item in tabcontrol.Items)
            {
                var myTabItem = (MyTabItem)item;
                var myTextBox = (MyTextBox)myTabItem.Content;
                myTextBox.WordWrap = env.WordWrap;
            }
        }

        private void StandardProfiwrapExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            GridLength size1;
            // In Profi mode the left column shrinks to 0 width; in the other mode it is set to
            // 200. The button caption names the mode being entered, and the check mark is flipped
            // last because the branch reads its old value.
            if (mnProfi.IsChecked)
            {
                size1 = new GridLength(0);
                BnStandard.Content = "Standard";
            }
            else
            {
                size1 = new GridLength(200);
                BnStandard.Content = "Profi";
            }
            splitContainer1.ColumnDefinitions[0].Width = size1;
            mnProfi.IsChecked = !mnProfi.IsChecked;
        }

        private void OptionenExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new FOptionen(this);
            dialog.ShowDialog();
            // Only a confirmed options dialog reapplies the settings. Every open editor then gets
            // the current word wrap and colours, followed by the window and the file list.
            if (dialog.Result)
            {
                var env = SingVar.getInstance();
                foreach (object item in tabcontrol.Items)
                {
                    var myTabItem = (MyTabItem)item;
                    var myTextBox = (MyTextBox)myTabItem.Content;
                    myTextBox.WordWrap = env.WordWrap;
                    myTextBox.setColors();
                }
                mnWordWrap.IsChecked = env.WordWrap;
                setColors();
                filelistLeft.update();
                if (env.Win64)
                {
                    canvasBottom.Visibility = Visibility.Collapsed;
                }
                else
                {
                    canvasBottom.Visibility = Visibility.Visible;
                }

                RowDefinitionCollection aktuell = splitContainer1.RowDefinitions;
                // Mirrors Window_Loaded for the Win64 setting. Unlike at startup, the non-Win64
                // branch gives row 1 its star height back, so switching the option back restores
                // the bottom pane.
                if (env.Win64)
                {
                    editError.Visibility = Visibility.Collapsed;
                    canvasBottom.Visibility = Visibility.Collapsed;
                    aktuell[1].Height = new GridLength(0);
                }
                else
                {
                    editError.Visibility = Visibility.Visible;
                    canvasBottom.Visibility = Visibility.Visible;
                    aktuell[1].Height = new GridLength(1, GridUnitType.Star);
                }
            }
        }

        public void setColors()
        {
            var env = SingVar.getInstance();
            // The int colour parts from SingVar are cast to byte. In C#'s default unchecked
            // context, values above 255 keep only their low 8 bits, so 256 becomes 0.
            tabcontrol.Foreground = new SolidColorBrush(Color.FromRgb((byte)env.FontcolorRed, (byte)env.FontcolorGreen, (byte)env.FontcolorBlue));
            tabcontrol.Background = new SolidColorBrush(Color.FromRgb((byte)env.BGcolorRed, (byte)env.BGcolorGreen, (byte)env.BGcolorBlue));
            // Called from Window_Loaded and after the options dialog, so filelistLeft must already
            // exist.
            filelistLeft.setColors();
        }

        private void ProgInfoExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var dialog = new FProgInfo(this);
            dialog.ShowDialog();
        }

        private void StartExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var editor = getActiveEditor();
            if (editor != null)
            {
                var modell = editor.getModell();
                // The file is saved before starting, so the debugger works on the text as it is in
                // the editor. Its returned string replaces the output box text.
                modell.saveFile();
                editError.Text = modell.startDebugger();
            }
        }

        private void StartCalcExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = @"calc.exe";
            proc.StartInfo.Arguments = "";
            proc.Start();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            var env = SingVar.getInstance();
            // The OldFiles singleton is fetched here, but its return value is not used.
            OldFiles.getInstance();

            // Sets Setting and the bounds that Window_Loaded reads to restore the window. Casting
            // to int drops fractions, so a Left of 100.6 is stored as 100.
            env.Setting = true;
            env.Top = (int)this.Top;
            env.Left = (int)this.Left;
            env.Width = (int)this.Width;
            env.Height = (int)this.Height;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every modified tab gets its own prompt. Yes saves it, No skips it, and Cancel keeps
            // the window open and asks about no further tab.
            foreach (object item in tabcontrol.Items)
            {
                var myTabItem = (MyTabItem)item;
                var editor = (MyTextBox)myTabItem.Content;
                var modell = editor.getModell();
                // The prompt here depends on the model's Modified flag. DeleteTabExecuted reads
                // the editor's flag instead.
                if (modell.Modified)
                {
                    MessageBoxResult res = Basis.readYesNoCancel("Sollen die Änderungen gespeichert werden?", "Programm beenden");
                    switch (res)
                    {
                        case MessageBoxResult.No:
                            break;

                        case MessageBoxResult.Yes:
                            modell.saveFile();
                            break;

                        case MessageBoxResult.Cancel:
                            e.Cancel = true;
                            return;
                    }
                }
            }
        }

        public void update(string sFilename)
        {
            // Sets the window caption to a fixed prefix and the given name, for example
            // "Assembler: test.asm".
            Title = "Assembler: " + sFilename;
        }

        private void clearFontMenues(object sender)
        {
            // Unchecks all seventeen font items, the even sizes from 8 to 40, and then checks only
            // the clicked one, so exactly one is checked afterwards.
            mnFont8pg.IsChecked = false;
            mnFont10pg.IsChecked = false;
            mnFont12pg.IsChecked = false;
            mnFont14pg.IsChecked = false;
            mnFont16pg.IsChecked = false;
            mnFont18pg.IsChecked = false;
            mnFont20pg.IsChecked = false;
            mnFont22pg.IsChecked = false;
            mnFont24pg.IsChecked = false;
            mnFont26pg.IsChecked = false;
            mnFont28pg.IsChecked = false;
            mnFont30pg.IsChecked = false;
            mnFont32pg.IsChecked = false;
            mnFont34pg.IsChecked = false;
            mnFont36pg.IsChecked = false;
            mnFont38pg.IsChecked = false;
            mnFont40pg.IsChecked = false;

            var menuItem = (MenuItem)sender;
            menuItem.IsChecked = true;
        }

        private void mnFont_Click(object sender, RoutedEventArgs e)
        {
            var mnFont = (MenuItem)sender;
            clearFontMenues(sender);
            // The size comes from the clicked item's Tag. Convert.ToInt32 turns a tag such as "14"
            // into 14.
            setfontsize(Convert.ToInt32(mnFont.Tag));
        }

        private void setfontsize(int size)
        {
            // The registry is written first, so Window_Loaded restores this size at the next
            // start.
            Basis.WriteRegInt(SingVar.C_REG_ADR, "\\FontSize", size);
            fontsize = size;
            // Every open tab and its editor take the new size. New tabs pick it up from the
            // fontsize field in insertFile.
            foreach (TabItem item in tabcontrol.Items)
            {
                MyTextBox textbox = (MyTextBox)item.Content;
                textbox.setFontsize(size);
                item.FontSize = fontsize;
            }
            editError.setFontsize(size);
            // Guards calls made before Window_Loaded has created the file list.
            if (filelistLeft != null)
            {
                filelistLeft.setFontsize(size);
            }
            this.toolbar1.FontSize = size;
            this.mainMenu.FontSize = size;
        }

        private void HelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var helpwindow = new FASMHelp();
            // The help window opens modeless with Show, so the editor stays usable. The DOSBox
            // help below uses ShowDialog and blocks until it is closed.
            helpwindow.Show();
        }

        private void Help_DosBoxExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            var dosboxwindow = new FHelp_DosBox(this);
            dosboxwindow.ShowDialog();
        }

        private void mnStartFATWindow_Click(object sender, RoutedEventArgs e)
        {
            // A new FAT window opens modeless on every click. Earlier ones are neither reused nor
            // closed.
            var fatwindow = new FFATWindow();
            fatwindow.Show();
        }
    }
}
