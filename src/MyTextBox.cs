using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AsmIDE
{
    /// <summary>
    /// The text of a source tab (with a column of line numbers on its left and a Modell behind
    /// it) or of the output pane (neither).
    /// </summary>
    public class MyTextBox : DockPanel
    {
        private TextBox editor = new TextBox();
        private TextBox lines;
        private Modell modell;
        private int lineCount;
        private string search = "";
        private bool ignoreCase;
        private int position;

        public MyTextBox(int art, bool lineNumbers, Modell modell)
        {
            this.modell = modell;
            LastChildFill = true;

            if (lineNumbers)
            {
                lines = new TextBox();
                lines.FontFamily = new FontFamily("Courier New");
                lines.IsReadOnly = true;
                lines.Focusable = false;
                lines.TextAlignment = TextAlignment.Right;
                lines.Foreground = Brushes.Gray;
                lines.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                lines.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                DockPanel.SetDock(lines, Dock.Left);
                Children.Add(lines);
            }

            editor.FontFamily = new FontFamily("Courier New");
            editor.AcceptsReturn = true;
            editor.AcceptsTab = true;
            editor.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            editor.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            editor.TextChanged += editor_TextChanged;
            Children.Add(editor);
            setColors();
        }

        private void editor_TextChanged(object sender, TextChangedEventArgs e)
        {
            Modified = true;
        }

        public string Text
        {
            get { return editor.Text; }
            set { editor.Text = value; }
        }

        /// <summary>
        /// A source tab keeps the flag in its Modell, so tab and window read the same value.
        /// </summary>
        public bool Modified
        {
            get { return modell != null && modell.Modified; }
            set { if (modell != null) modell.Modified = value; }
        }

        public string Filename
        {
            get { return modell.Filename; }
        }

        public string Search
        {
            get { return search; }
            set { search = value; }
        }

        public bool WordWrap
        {
            get { return editor.TextWrapping == TextWrapping.Wrap; }
            set { editor.TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap; }
        }

        public Modell getModell()
        {
            return modell;
        }

        /// <summary>
        /// True while the text has the focus; the menus then act on this box.
        /// </summary>
        public bool isActive()
        {
            return FocusManager.GetFocusedElement(FocusManager.GetFocusScope(editor)) == editor;
        }

        public void Copy()
        {
            editor.Copy();
        }

        public void Cut()
        {
            editor.Cut();
        }

        public void Paste()
        {
            editor.Paste();
        }

        public void SelectAll()
        {
            editor.SelectAll();
        }

        public void undoClick()
        {
            editor.Undo();
        }

        public void redoClick()
        {
            editor.Redo();
        }

        public void setFontsize(int size)
        {
            editor.FontSize = size;
            if (lines != null) lines.FontSize = size;
        }

        public void setColors()
        {
            var env = SingVar.getInstance();
            editor.Foreground = new SolidColorBrush(Color.FromRgb((byte)env.FontcolorRed, (byte)env.FontcolorGreen, (byte)env.FontcolorBlue));
            editor.Background = new SolidColorBrush(Color.FromRgb((byte)env.BGcolorRed, (byte)env.BGcolorGreen, (byte)env.BGcolorBlue));
        }

        public void loadFile(string filename)
        {
            editor.Text = File.ReadAllText(filename, Encoding.Default);
            Modified = false;
        }

        /// <summary>
        /// Brings the numbers to the count of lines in the text and scrolls them level with it.
        /// </summary>
        public void setLineNummer()
        {
            if (lines == null) return;
            // Runs on every timer tick for every tab, so the breaks are counted, not split off.
            int count = 1;
            foreach (char c in editor.Text)
            {
                if (c == '\n') count++;
            }
            if (count != lineCount)
            {
                var numbers = new StringBuilder();
                for (int i = 1; i <= count; i++) numbers.Append(i).Append("\r\n");
                // One more line gives room for the scroll bar under the text.
                numbers.Append("\r\n");
                lines.Text = numbers.ToString();
                lineCount = count;
            }
            lines.ScrollToVerticalOffset(editor.VerticalOffset);
        }

        /// <summary>
        /// Searches from the start of the text; searchAgain goes on after the last hit.
        /// </summary>
        public void searchText(string search, bool ignoreCase)
        {
            this.search = search;
            this.ignoreCase = ignoreCase;
            position = 0;
            if (!find())
            {
                MessageBox.Show("Die Suche war nicht erfolgreich.\r\nSuchwert: " + search, "Suchen", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        public void searchAgain()
        {
            find();
        }

        /// <summary>
        /// Selects the next hit from position and scrolls it into view; after a miss the next
        /// search starts at the top again.
        /// </summary>
        private bool find()
        {
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int stringPosition = editor.Text.IndexOf(search, Math.Min(position, editor.Text.Length), comparison);
            position = stringPosition + 1;
            if (stringPosition < 0) return false;
            editor.Focus();
            editor.Select(stringPosition, search.Length);
            editor.ScrollToLine(editor.GetLineIndexFromCharacterIndex(stringPosition));
            return true;
        }

        /// <summary>
        /// Puts segments, labels, directives and comments at column 0 and indents every other
        /// line by SingVar.TabLength spaces.
        /// </summary>
        public void format()
        {
            string indent = new string(' ', SingVar.getInstance().TabLength);
            string[] source = editor.Text.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
            var result = new StringBuilder();
            for (int i = 0; i < source.Length; i++)
            {
                string line = source[i].TrimStart(' ', '\t');
                if (i > 0) result.Append("\r\n");
                if (!isColumn0(line)) result.Append(indent);
                result.Append(line);
            }
            editor.Text = result.ToString();
        }

        private static bool isColumn0(string line)
        {
            if (line.Length == 0 || line.StartsWith(";")) return true;
            string[] words = line.ToLower().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (words[0].EndsWith(":") || words[0].StartsWith(".") || words[0] == "assume" || words[0] == "end") return true;
            return words.Length > 1 && Array.IndexOf(new string[] { "segment", "ends", "macro", "endm", "proc", "endp" }, words[1]) >= 0;
        }
    }
}
