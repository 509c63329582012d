/*
 * Help window centred on the owner passed to its constructor; its OK button handler closes it.
 */
using System.Windows;
using System.Windows.Controls;

namespace AsmIDE {
    /// <summary>
    /// Interaktionslogik für FHelp_DosBox.xaml
    /// </summary>
    public partial class FHelp_DosBox : Window {
        public FHelp_DosBox(Window parent) {
            InitializeComponent();
            Owner = parent;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
        }

        private void bnOk_Click(object sender, RoutedEventArgs e) {
            Close();
        }
    }
}
