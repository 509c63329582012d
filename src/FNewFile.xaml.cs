/*
 * Collects the base name for a new assembler source file and a choice among three templates. The
 * name is checked silently while it is typed, and again with messages when the user confirms. Each
 * text change runs Checkname with messages off and uses the result to enable or disable OK. OK or
 * Enter runs the full check, appends ".asm" to filename, records the template in retcode and
 * closes. The caller reads filename and retcode after the dialog closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AsmIDE
  {
  /// <summary>
  /// Interaction logic for FNewFile.xaml
  /// </summary>
  public partial class FNewFile:Window
    {

    /// <summary>
    /// Holds 1, 2 or 3 for the checked template radio button; it stays 0 when the dialog is closed
    /// without a successful OK.
    /// </summary>
    public int retcode = 0;
    /// <summary>
    /// Checkname overwrites this with the trimmed input even when the check fails. Only a
    /// successful OK adds the extension.
    /// </summary>
    public string  filename = "";

    public FNewFile (Window owner)
      {
      InitializeComponent ();
      Owner = owner;
      WindowStartupLocation = WindowStartupLocation.CenterOwner;
      }

    private void Window_Loaded (object sender, RoutedEventArgs e)
      {
      // Preselecting the first template means a successful OK always leaves a nonzero retcode.
      rbRahmen1.IsChecked = true;
      tName.Focus ();
      }

    private void bnOk_Click (object sender, RoutedEventArgs e)
      {
      if (!Checkname (true)) return;
      filename += ".asm";
      if (rbRahmen1.IsChecked == true) retcode = 1;
      if (rbRahmen2.IsChecked == true) retcode = 2;
      if (rbRahmenCPU.IsChecked == true) retcode = 3;
      Close ();
      }

    /// <summary>
    /// Runs its checks in a fixed order and stops at the first failure: empty, rejected by
    /// Basis.CheckDateinamen, contains a dot, contains a comma, longer than 8 characters. For
    /// example "labor1" passes, and "labor1.asm" fails at the dot check. When message is false it
    /// shows nothing and leaves the focus alone.
    /// </summary>
    bool Checkname (bool message)
      {
      filename = tName.Text.Trim ();
      if (filename.Length == 0)
        {
        if (message)
          {
          Basis.ErrorMsg ("Bitte einen Dateinamen eintragen","Fehler");
          tName.Focus ();
          }
        return false;
        }
      if (!Basis.CheckDateinamen (filename))
        {
        if (message)
          {
          Basis.ErrorMsg ("Bitte einen gültigen Dateinamen eintragen","Fehler");
          tName.Focus ();
          }
        return false;
        }
      if (filename.IndexOf ('.') >= 0)
        {
        if (message)
          {
          Basis.ErrorMsg ("Fehlerhafte Eingabe beim Dateinamen\r\n"+
                                      "Bitte keine Punkte im Namen einfügen\r\n"+
                                      "Korrekt z. Beispiel. : labor1","Fehler");
          tName.Focus ();
          }
        return false;
        }
      if (filename.IndexOf (',') >= 0)
        {
        if (message)
          {
          Basis.ErrorMsg ("Fehlerhafte Eingabe beim Dateinamen\r\n"+
                                      "Bitte keine Kommas im Namen einfügen\r\n"+
                                      "Korrekt z. Beispiel. : labor1","Fehler");
          tName.Focus ();
          }
        return false;
        }
      if (filename.Length > 8)
        {
        if (message)
          {
          Basis.ErrorMsg ("Bitte einen Dateinamen mit maximal 8 Buchstaben eintragen","Fehler");
          tName.Focus ();
          }
        return false;
        }
      
      return true;
      }
    private void bnEsc_Click(object sender, RoutedEventArgs e)
      {
      Close ();
      }

    private void tName_TextChanged(object sender, TextChangedEventArgs e)
      {
      bnOk.IsEnabled =  Checkname (false);
      }

    private void Window_KeyDown (object sender, KeyEventArgs e)
      {
      // Calls bnOk_Click directly, ignoring whether the OK button is enabled. The name is
      // therefore validated again there, this time with error messages.
      if (Keyboard.IsKeyDown (Key.Enter))
        {
        e.Handled = true;
        bnOk_Click (sender, e);
        }
      }
    }
    }
