/*
 * Declares the routed commands as shared static instances. A command does nothing by itself: when
 * it is invoked, WPF routes it up the element tree from the focused element until a CommandBinding
 * for this exact instance supplies the Executed and CanExecute handlers. Each command takes three
 * arguments: the German text, which a MenuItem can show as its header; a name; and MyCommands as
 * owner. No key gestures are attached here.
 */
using System.Windows.Input;

namespace AsmIDE
{
    /// <summary>
    /// The commands of the menus and the toolbar; the windows bind them to their handlers.
    /// </summary>
    public static class MyCommands
    {
        /// <summary>
        /// Routing matches on the object, not on the name string. Every XAML reference and every
        /// CommandBinding must therefore point at this same readonly field.
        /// </summary>
        public static readonly RoutedUICommand Openfile = new RoutedUICommand("Öffnen", "Openfile", typeof(MyCommands));
        public static readonly RoutedUICommand Savefile = new RoutedUICommand("Speichern", "Savefile", typeof(MyCommands));
        public static readonly RoutedUICommand SaveAsfile = new RoutedUICommand("Speichern unter", "SaveAsfile", typeof(MyCommands));
        public static readonly RoutedUICommand Newfile = new RoutedUICommand("Neu", "Newfile", typeof(MyCommands));
        public static readonly RoutedUICommand NewInstanz = new RoutedUICommand("Neue Instanz", "NewInstanz", typeof(MyCommands));
        /// <summary>
        /// Close, Undo, Redo, Copy, Cut and Paste are separate objects from the ApplicationCommands
        /// of the same names. A TextBox's built-in handling of those commands does not answer
        /// these, so their handlers must call the editor themselves.
        /// </summary>
        public static readonly RoutedUICommand Close = new RoutedUICommand("Beenden", "Close", typeof(MyCommands));
        public static readonly RoutedUICommand Undo = new RoutedUICommand("Rückgängig", "Undo", typeof(MyCommands));
        public static readonly RoutedUICommand Redo = new RoutedUICommand("Wiederholen", "Redo", typeof(MyCommands));
        public static readonly RoutedUICommand Copy = new RoutedUICommand("Kopieren", "Copy", typeof(MyCommands));
        public static readonly RoutedUICommand Cut = new RoutedUICommand("Ausschneiden", "Cut", typeof(MyCommands));
        public static readonly RoutedUICommand Paste = new RoutedUICommand("Einfügen", "Paste", typeof(MyCommands));
        public static readonly RoutedUICommand Selectall = new RoutedUICommand("Alles markieren", "Selectall", typeof(MyCommands));
        public static readonly RoutedUICommand Search = new RoutedUICommand("Suchen", "Search", typeof(MyCommands));
        public static readonly RoutedUICommand SearchAgain = new RoutedUICommand("Weitersuchen", "SearchAgain", typeof(MyCommands));
        public static readonly RoutedUICommand FormatASM = new RoutedUICommand("Formatieren", "FormatASM", typeof(MyCommands));
        public static readonly RoutedUICommand Wordwrap = new RoutedUICommand("Zeilenumbruch", "Wordwrap", typeof(MyCommands));
        public static readonly RoutedUICommand StandardProfi = new RoutedUICommand("Profi", "StandardProfi", typeof(MyCommands));
        public static readonly RoutedUICommand Start = new RoutedUICommand("Starten", "Start", typeof(MyCommands));
        public static readonly RoutedUICommand StartCalc = new RoutedUICommand("Rechner", "StartCalc", typeof(MyCommands));
        public static readonly RoutedUICommand Optionen = new RoutedUICommand("Optionen", "Optionen", typeof(MyCommands));
        public static readonly RoutedUICommand Help = new RoutedUICommand("Hilfe", "Help", typeof(MyCommands));
        public static readonly RoutedUICommand Help_DosBox = new RoutedUICommand("Hilfe DosBox", "Help_DosBox", typeof(MyCommands));
        public static readonly RoutedUICommand ProgInfo = new RoutedUICommand("Programminfo", "ProgInfo", typeof(MyCommands));
    }
}
