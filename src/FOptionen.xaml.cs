/*
 * Edits the editor options held in the SingVar singleton: word wrap, the start-directory flag, the
 * 32/64-bit target, and the text and background colours. Window_Loaded copies the singleton values
 * into the controls and into private colour fields. The colour buttons change only those fields,
 * through WColorDialog, and then refresh the previews. OK writes everything back and sets Result,
 * while Esc closes without touching the singleton, so Result stays false.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AsmIDE
  {
  /// <summary>
  /// Interaction logic for FOptionen.xaml
  /// </summary>
  public partial class FOptionen:Window
    {
    /// <summary>
    /// Becomes true only in bnOk_Click, so after the dialog closes the caller can tell whether the
    /// settings were written.
    /// </summary>
    bool result;
    public bool Result
      {
      get { return result; }
      }
    /// <summary>
    /// Working copies of the colour components, each expected in the range 0–255. The defaults of
    /// black text on white are replaced in Window_Loaded.
    /// </summary>
    int fontcolorRed = 0;
    int fontcolorGreen = 0;
    int fontcolorBlue = 0;


    int bgcolorRed = 255;
    int bgcolorGreen = 255;
    int bgcolorBlue = 255;

    public FOptionen (Window parent)
      {
      InitializeComponent ();
      Owner = parent;
      WindowStartupLocation = WindowStartupLocation.CenterOwner;
      }

    private void Window_Loaded (object sender, RoutedEventArgs e)
      {
      SingVar var = SingVar.getInstance ();
      chkWordWrap.IsChecked = var.WordWrap;
      chkStartDirComplete.IsChecked = var.StartDirComplete;
      if (var.Win64 == true)
        rbVersion64.IsChecked = true;
      else
        rbVersion32.IsChecked = true;
      fontcolorRed = var.FontcolorRed;
      fontcolorGreen = var.FontcolorGreen;
      fontcolorBlue = var.FontcolorBlue;
      bgcolorRed = var.BGcolorRed;
      bgcolorGreen = var.BGcolorGreen;
      bgcolorBlue = var.BGcolorBlue;
      setColors ();
      }

    /// <summary>
    /// Repaints both colour swatches and the test box from the working fields. Each component is
    /// cast to byte, so values outside 0–255 would not come through unchanged.
    /// </summary>
    void setColors ()
      {
      tForeground.Background = new SolidColorBrush (Color.FromArgb (255, (byte)fontcolorRed,
        (byte)fontcolorGreen, (byte)fontcolorBlue));
      tBackground.Background = new SolidColorBrush (Color.FromArgb (255, (byte)bgcolorRed,
        (byte)bgcolorGreen, (byte)bgcolorBlue));
      tTestBox.Foreground = new SolidColorBrush (Color.FromArgb (255, (byte)fontcolorRed,
                                  (byte)fontcolorGreen, (byte)fontcolorBlue));
      tTestBox.Background = new SolidColorBrush (Color.FromArgb (255, (byte)bgcolorRed,
                                                                 (byte)bgcolorGreen, (byte)bgcolorBlue));
      }
    private void bnselectForeground_Click (object sender, RoutedEventArgs e)
      {
      WColorDialog dialog = new WColorDialog ();
      dialog.setColor (fontcolorRed, fontcolorGreen, fontcolorBlue);
      dialog.ShowDialog ();
      // The new colour is taken only when the dialog reports acceptance; otherwise the previous
      // working colour and the previews remain.
      if (dialog.Retcode == true)
        {
        fontcolorRed = dialog.Red;
        fontcolorGreen = dialog.Green;
        fontcolorBlue = dialog.Blue;
        setColors ();
        }
      }

    private void bnselectBackground_Click (object sender, RoutedEventArgs e)
      {
      WColorDialog dialog = new WColorDialog ();
      dialog.setColor (bgcolorRed, bgcolorGreen, bgcolorBlue);
      dialog.ShowDialog ();
      if (dialog.Retcode == true)
        {
        bgcolorRed = dialog.Red;
        bgcolorGreen = dialog.Green;
        bgcolorBlue = dialog.Blue;
        setColors ();
        }
      }

    private void bnOk_Click (object sender, RoutedEventArgs e)
      {
      SingVar var = SingVar.getInstance ();  
      var.WordWrap = chkWordWrap.IsChecked == true;
      var.StartDirComplete = chkStartDirComplete.IsChecked == true;
      // Win64 is set for either the 64-bit choice or the 32-bit VMWare choice, so only the plain
      // 32-bit button stores false.
      var.Win64 = rbVersion32VMWare.IsChecked == true || rbVersion64.IsChecked == true;
      var.FontcolorRed = fontcolorRed;
      var.FontcolorGreen = fontcolorGreen;
      var.FontcolorBlue =fontcolorBlue;
      var.BGcolorRed = bgcolorRed;
      var.BGcolorGreen = bgcolorGreen;
      var.BGcolorBlue =bgcolorBlue;
      result = true;
      Close ();
      }

    private void bnEsc_Click(object sender, RoutedEventArgs e)
      {
      Close ();
      }
    }
    }
