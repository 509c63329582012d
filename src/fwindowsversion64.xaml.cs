/*
 * Startup question for the Windows version; the only way to close it is the OK button, which
 * stores the answer in SingVar.Win64.
 */
using System.Windows;
using System.Windows.Controls;

namespace AsmIDE {
    /// <summary>
    /// Interaktionslogik für FWindowsVersion64.xaml
    /// </summary>
    public partial class FWindowsVersion64 : Window {
        private bool canClosed = false;
        public FWindowsVersion64() {
            InitializeComponent();
        }

        private void bnOk_Click(object sender, RoutedEventArgs e) {
            SingVar singvar = SingVar.getInstance();
            // The 32-bit VMWare and the 64 options both store true; any other choice stores false.
            singvar.Win64 = (rbVersion32VMWare.IsChecked == true || rbVersion64.IsChecked == true) ? true : false;
            canClosed = true;
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Closing is cancelled, including from the title bar, until bnOk_Click has set
            // canClosed.
            if (canClosed == true) e.Cancel = false;
            else e.Cancel = true;
        }
    }
}
