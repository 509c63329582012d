/*
 * Asks for a search text and keeps earlier entries as a history shared by every instance for the
 * life of the process. Window_Loaded fills the combo box from that history. OK rebuilds the
 * history and exposes the chosen text through SearchString, IgnoreCase and Result.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace AsmIDE
  {
  /// <summary>
  /// Interaction logic for FSearch.xaml
  /// </summary>
  public partial class FSearch:Window
    {
    /// <summary>
    /// Being static, the history outlives each dialog window.
    /// </summary>
    static List<string> liste = new List<string> ();
    bool result;
    public bool Result
      {
      get { return result; }
      }
    string search = "";

    public string SearchString
      {
      get { return search; }
      }
    public bool IgnoreCase
      {
      get
        {
        // The checkbox means "do not ignore case", so an unchecked box makes this true.
        return chkNotIgnoreCase.IsChecked == false;
        }
      }
    public FSearch (Window parent)
      {
      InitializeComponent ();
      Owner = parent;
      }

    private void Window_Loaded (object sender, RoutedEventArgs e)
      {
      WindowStartupLocation = WindowStartupLocation.CenterOwner;
      foreach (string s in liste) cbSearchText.Items.Add (s);
      cbSearchText.Focus ();
      }

    private void bnOk_Click(object sender, RoutedEventArgs e)
      {
      search = cbSearchText.Text;
      liste.Clear ();
      foreach (string s in cbSearchText.Items) liste.Add (s);
      // Text that was typed rather than picked from the list is added to the end of the history.
      if (cbSearchText.SelectedIndex < 0) liste.Add (search);
      result = true;
      Close ();
      }

    private void bnEsc_Click(object sender, RoutedEventArgs e)
      {
      Close ();
      }
    }
    }
