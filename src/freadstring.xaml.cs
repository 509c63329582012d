/*
 * Modal prompt that reads one name. Retcode is true only when OK accepted the text, and the caller
 * then reads tInput.Text itself.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AsmIDE {
    /// <summary>
    /// Interaktionslogik für FReadString.xaml
    /// </summary>
    public partial class FReadString : Window {
        private bool retcode = false;

        public bool Retcode {
            get { return retcode; }
        }

        public FReadString(Window parent, string caption, string itemcaption) {
            InitializeComponent();
            labelTitel.Content = caption;
            labelItem.Content = itemcaption;
            Owner = parent;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            tInput.Focus();
        }

        private void bnOk_Click(object sender, RoutedEventArgs e) {
            // The trimmed input must pass Basis.CheckDateinamen. If it does not, the window stays
            // open and shows an error.
            if (Basis.CheckDateinamen(tInput.Text.Trim())) {
                retcode = true;
                Close();
            }
            else {
                Basis.ErrorMsg("Der neue Name ist nicht gültig", "Hinweis");
            }
        }

        private void bnEsc_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e) {
            // Return runs the same validation as OK, and Escape closes without setting Retcode.
            if (Keyboard.IsKeyDown(Key.Return) == true) bnOk_Click(sender, e);
            if (Keyboard.IsKeyDown(Key.Escape) == true) bnEsc_Click(sender, e);
        }
    }
}
