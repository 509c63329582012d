/*
 * Shows program information: a version label plus two clickable labels. One label hands a web
 * address to Process.Start and the other hands it a mail address. Enter/Leave handler pairs switch
 * the window cursor to a hand and back, so the labels behave like links.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;

namespace AsmIDE
  {
  /// <summary>
  /// Interaction logic for FProgInfo.xaml
  /// </summary>
  public partial class FProgInfo:Window
    {
    public FProgInfo (Window parent)
      {
      InitializeComponent ();
      Owner = parent;
      WindowStartupLocation = WindowStartupLocation.CenterOwner;
      }

    private void Window_Loaded (object sender, RoutedEventArgs e)
      {
      // The version text is a fixed string set on every load, not read from the assembly.
      LVersion.Content = "Version 1,2 Build 385, 12.10.2018";
      }

    private void bnOk_Click (object sender, RoutedEventArgs e)
      {
      Close ();
      }

    private void Label_MouseDown(object sender, MouseButtonEventArgs e)
      {
      Process prozess = new Process ();
      // The address goes in as FileName with empty arguments, so whatever handler is registered
      // for its scheme opens it.
      prozess.StartInfo.FileName = @"http://www.asmide.example/sprachen/asm/index.html";
      prozess.StartInfo.Arguments = "";
      prozess.Start ();
      }

    private void Label_MouseDown_1(object sender, MouseButtonEventArgs e)
      {
      Process prozess1 = new Process ();
      prozess1.StartInfo.FileName = @"mailto:kontakt@asmide.example";
      prozess1.StartInfo.Arguments = "";
      prozess1.Start ();
      }

    private void Label_MouseEnter(object sender, MouseEventArgs e)
      {
      // The cursor is set on the whole window rather than on the label, so the matching Leave
      // handler must reset it to Arrow.
      Cursor = System.Windows.Input.Cursors.Hand;
      }

    private void Label_MouseLeave(object sender, MouseEventArgs e)
      {
      Cursor = System.Windows.Input.Cursors.Arrow;
      }

    private void Label_MouseEnter_1(object sender, MouseEventArgs e)
      {
      Cursor = System.Windows.Input.Cursors.Hand;
      }

    private void Label_MouseLeave_1(object sender, MouseEventArgs e)
      {
      Cursor = System.Windows.Input.Cursors.Arrow;
      }
    }
  }
