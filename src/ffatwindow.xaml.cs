/*
 * Shows a hex dump of the first 32768 bytes read from a logical drive opened as a raw device.
 * bnInsertFat_Click fills buffer and sText with the same bytes, and insertText formats buffer into
 * lines of maxChars bytes; changing the width runs insertText again on the kept buffer. Searching
 * runs over sText, where an index equals a byte offset, and SearchText and SearchAgain turn that
 * offset into a position in the dump's character column.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Microsoft.Win32.SafeHandles;


namespace AsmIDE
{
	/// <summary>
	/// Interaction logic for FFATWindow.xaml
	/// </summary>
	public partial class FFATWindow : Window
	{

		bool ignoreCase;

		/// <summary>
		/// Next start index in sText for SearchAgain: one past the last match, or 0 after a miss.
		/// </summary>
		int position;
		/// <summary>
		/// Set by the menu and applied to the hex dump, the toolbar and the menu.
		/// </summary>
		int fontsize;
		/// <summary>
		/// Bytes per dump line, 8 or 16 from the menu; both search methods use it to map offsets,
		/// so it must match the layout in the editor.
		/// </summary>
		int maxChars = 16;
		/// <summary>
		/// Raw bytes from the last drive read; insertText formats them again whenever the line
		/// width changes. Empty until the first read.
		/// </summary>
		byte[] buffer = new byte[0];
		/// <summary>
		/// One char per byte of buffer, so an index here is a byte offset; searching it keeps hits
		/// out of the offset and hex columns.
		/// </summary>
		string sText = "";

		string search = "";

		public FFATWindow()
		{
			this.InitializeComponent();
		}

		#region events

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			string[] drives = Directory.GetLogicalDrives();

			cbLw.Items.Clear();

			foreach (string drive in drives)
			{
				if (drive.EndsWith("\\"))
				{
					// Drive names come as "C:\"; the trailing backslash is dropped so that
					// bnInsertFat_Click can prefix "\\.\" to form a device path.
					cbLw.Items.Add(drive.Substring(0, drive.Length - 1));
				}
				else
				{
					cbLw.Items.Add(drive);
				}
			}

			cbLw.SelectedIndex = 0;

			CommandBindings.Add(new CommandBinding(MyCommands.Savefile, SaveExecuted));
			CommandBindings.Add(new CommandBinding(MyCommands.Search, SearchExecuted));
			CommandBindings.Add(new CommandBinding(MyCommands.SearchAgain, SearchAgainExecuted));

		}

		private void mnFont_Click(object sender, RoutedEventArgs e)
		{
			MenuItem _item = (MenuItem)sender;

			clearFontMenues(sender);

			setfontsize(Convert.ToInt32(_item.Tag));

		}

		void setfontsize(int size)
		{
			Basis.WriteRegInt(SingVar.C_REG_ADR, "\\FontSize", size);

			fontsize = size;
			editor.FontSize = size;
			toolbar1.FontSize = size;
			mainMenu.FontSize = size;
		}

		void clearFontMenues(object sender)
		{
			mnFont8pg.IsChecked = false;
			mnFont10pg.IsChecked = false;
			mnFont12pg.IsChecked = false;
			mnFont14pg.IsChecked = false;
			mnFont16pg.IsChecked = false;
			mnFont18pg.IsChecked = false;
			mnFont20pg.IsChecked = false;
			mnFont24pg.IsChecked = false;
			mnFont28pg.IsChecked = false;
			((MenuItem)sender).IsChecked = true;
		}

		void SearchExecuted(object sender, ExecutedRoutedEventArgs e)
		{

			FSearch _FSearch = new FSearch(this);

			_FSearch.ShowDialog();

			if (_FSearch.Result)
			{
				search = _FSearch.SearchString;
				ignoreCase = _FSearch.IgnoreCase;
				SearchText();

			}


		}

		void SearchAgainExecuted(object sender, ExecutedRoutedEventArgs e)
		{

			SearchAgain();

		}

		public void SearchText()
		{
			position = 0;

			int stringPosition = sText.Length;

			if (ignoreCase)
			{
				stringPosition = sText.IndexOf(search, position, StringComparison.OrdinalIgnoreCase);
			}
			else
			{
				stringPosition = sText.IndexOf(search, position);
			}

			position = stringPosition + 1;

			if (stringPosition >= 0)
			{
				// Line length is 6 offset digits, 4 spaces, 3 chars per byte, 4 spaces, maxChars
				// chars and CRLF, so 4*maxChars+16, and the char column starts 6+4+3*maxChars+4
				// in. With 16 per line, offset 35 gives l=3, z=2, p=2*80+62+3=225.
				int l = stringPosition % maxChars;
				int z = stringPosition / maxChars;
				int p = (4 * maxChars + 14 + 2) * z + 6 + 4 + 3 * maxChars + 4 + l;


				editor.CaretIndex = p;

                // Scrolls to the caret's right edge so the hit is in view horizontally before it
                // is selected.
                Rect r = editor.GetRectFromCharacterIndex(editor.CaretIndex);
                editor.ScrollToHorizontalOffset(r.Right);

				editor.Select(p, search.Length);

				editor.SelectionStart = p;
			}
			else
			{
				MessageBox.Show("Die Suche war nicht erfolgreich.\r\nSuchwert: " + search, "Suchen", MessageBoxButton.OK, MessageBoxImage.Warning);
			}


		}

		/// <summary>
		/// Uses the same mapping as SearchText but continues from position; a miss is silent and
		/// resets position to 0.
		/// </summary>
		public void SearchAgain()
		{

			int stringPosition;

			if (ignoreCase)
			{
				stringPosition = sText.IndexOf(search, position, StringComparison.OrdinalIgnoreCase);

			}
			else
			{
				stringPosition = sText.IndexOf(search, position);
			}

			position = stringPosition + 1;


			if (stringPosition >= 0)
			{
				int l = stringPosition % maxChars;
				int z = stringPosition / maxChars;
				stringPosition = (4 * maxChars + 14 + 2) * z + 6 + 4 + 3 * maxChars + 4 + l;

				editor.Select(stringPosition, search.Length);
				editor.SelectionStart = stringPosition;
			}
		}

		/// <summary>
		/// Declares Win32 CreateFile so a raw drive path can be opened; the enum arguments are
		/// passed as unsigned 32-bit values and the caller wraps the handle.
		/// </summary>
		[DllImport("Kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr CreateFile(
			string fileName,
		[MarshalAs(UnmanagedType.U4)] FileAccess fileAccess,
		[MarshalAs(UnmanagedType.U4)] FileShare fileShare,
			IntPtr securityAttributes,
		[MarshalAs(UnmanagedType.U4)] FileMode creationDisposition,
			int flags,
			IntPtr template);

		private void bnInsertFat_Click(object sender, RoutedEventArgs e)
		{


			SafeFileHandle fileHandleValue = null;

			string laufwerk;
			int l;

			laufwerk = "\\\\.\\" + cbLw.SelectedItem;

			fileHandleValue = new SafeFileHandle(CreateFile(laufwerk, FileAccess.Read, FileShare.None, IntPtr.Zero, FileMode.Open, 0, IntPtr.Zero), true);

			if (fileHandleValue.IsInvalid)
			{
				// Used when the exclusive open fails; this attempt lets others read and write the
				// drive at the same time.
				fileHandleValue = new SafeFileHandle(CreateFile(laufwerk, FileAccess.Read, FileShare.ReadWrite, IntPtr.Zero, FileMode.Open, 0, IntPtr.Zero), true);

				if (fileHandleValue.IsInvalid)
				{
					fileHandleValue = new SafeFileHandle(CreateFile(laufwerk, FileAccess.Read, FileShare.None, IntPtr.Zero, FileMode.Open, 0, IntPtr.Zero), true);
				}

			}


			if (!fileHandleValue.IsInvalid)
			{
				FileStream stream = new FileStream(fileHandleValue, FileAccess.Read);

				// The count Read returns is not kept, so any bytes it leaves unfilled stay zero
				// and show as 00.
				buffer = new byte[16384 * 2];

				stream.Read(buffer, 0, buffer.Length);
				stream.Close();


				StringBuilder sb = new StringBuilder();

				for (l = 0; l < buffer.Length; l++)
				{
					// A byte-to-char cast maps 0-255 one-to-one, keeping sText.Length equal to
					// buffer.Length.
					char c = (char)buffer[l];

					sb.Append(c);


				}



				sText = sb.ToString();

				insertText();

			}
			else
			{
				MessageBox.Show("Fehler beim Öffnen des Laufwerks");
			}


		}

		/// <summary>
		/// Only full lines are written; since 32768 divides by both 8 and 16, this covers every
		/// byte. An empty buffer gives empty text.
		/// </summary>
		void insertText()
		{
			string lineStart;
			string line = "";
			int charCounter = 0;
			string hexString = "";
			string charString = "";
			int counter = 0;

			for (int l = 0; l < buffer.Length; l++)
			{
				hexString = hexString + string.Format("{0:X}", buffer[l]).PadLeft(2, '0') + " ";

				// Control bytes, values above 200 and 0x85 show as '.'; any other byte appears as
				// the character with that code.
				if (buffer[l] < 32 || buffer[l] > 200 || buffer[l] == 0x85)
				{
					charString += ".";
				}
				else {
					charString += ((Char)buffer[l]).ToString();
				}

				charCounter++;

				if (charCounter >= maxChars)
				{
					// Offset of the line's first byte as at least six hex digits, e.g. 000010 for
					// the second 16-byte line.
					lineStart = string.Format("{0:X}", counter).PadLeft(6, '0');

					line = line + lineStart + "    " + hexString + "    " + charString + "\r\n";

					hexString = "";
					charString = "";
					charCounter = 0;
					counter += maxChars;
				}
			}

			editor.Text = line;

		}




		private void mnClose_Click(object sender, RoutedEventArgs e)
		{
			this.Close();
		}

		private void mnChars8_Click(object sender, RoutedEventArgs e)
		{
			mnChars8.IsChecked = true;
			mnChars16.IsChecked = false;
			maxChars = 8;
			// Reformats the dump from the kept buffer so the layout matches the width the search
			// mapping now uses.
			insertText();
		}

		private void mnChars16_Click(object sender, RoutedEventArgs e)
		{
			mnChars8.IsChecked = false;
			mnChars16.IsChecked = true;
			maxChars = 16;
			insertText();
		}

		#endregion

		/// <summary>
		/// Saves the dump text as shown in the editor, not the raw bytes; an existing file is
		/// overwritten.
		/// </summary>
		private void SaveExecuted(object sender, ExecutedRoutedEventArgs e)
		{


			Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

			dlg.Title = "Speichern unter";

			dlg.Filter = "ASM Dateien (*.asm)|*.asm|Alle Dateien (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.DefaultExt = ".asm";
			dlg.InitialDirectory = "";
			dlg.RestoreDirectory = true;

			bool? result = dlg.ShowDialog();

			if (result == true)
			{
				File.WriteAllText(dlg.FileName, editor.Text);
			}
		}

	}
}
