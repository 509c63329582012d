/*
 * Rename dialog: it shows the original name, takes a new one, and sets Retcode only for a valid
 * name that differs from the original. The caller then reads tBis.Text and performs the move
 * itself.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AsmIDE {
    /// <summary>
    /// Interaktionslogik für FRenameWindow.xaml
    /// </summary>
    public partial class FRenameWindow : Window {
        private string von = "";

        private bool retcode = false;

        public bool Retcode {
            get { return retcode; }
        }

        public FRenameWindow(Window parent, string von, bool dir) {
            InitializeComponent();
            this.von = von;
            // The dir flag changes only the title; the validation is the same for folders and
            // files.
            if (dir == true) labelTitel.Content = "Umbenennen eines Direktories";
            else labelTitel.Content = "Umbenennen einer Datei";
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Owner = parent;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            tVon.Text = von;
            // The target box starts with the original name, so the user edits it rather than
            // retyping it.
            tBis.Text = von;
            tBis.Focus();
        }

        private void bnOk_Click(object sender, RoutedEventArgs e) {
            string neuname = tBis.Text.Trim();
            if (Basis.CheckDateinamen(neuname) == true) {
                // Compares the trimmed texts exactly, so a change in case alone counts as a
                // different name.
                if (neuname.Equals(tVon.Text.Trim())) {
                    Basis.ErrorMsg("Der neue Name muss sich von Original unterscheiden", "Hinweis");
                }
                else {
                    retcode = true;
                    Close();
                }
            }
            else {
                Basis.ErrorMsg("Der neue Name ist nicht gültig", "Hinweis");
            }
        }

        private void bnEsc_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e) {
            // Setting Handled stops the key from being processed further after the dialog has
            // acted on it.
            if (Keyboard.IsKeyDown(Key.Return) == true) { bnOk_Click(sender, e); e.Handled = true; }
            else if (Keyboard.IsKeyDown(Key.Escape) == true) { bnEsc_Click(sender, e); e.Handled = true; }
        }
    }
}
