/*
 * Shows built-in assembler help. setTree fills a tree whose nodes carry TreeHelpItem objects in
 * Tag, and selecting a node that has text copies that text into the editor. Nodes with empty text
 * act as expanded, coloured headings. Window_Loaded must run first: it registers the Search and
 * SearchAgain commands, applies the font size stored in the registry and builds the tree. The
 * search methods share the fields search, ignoreCase and position: searchText fills the first two
 * from the dialog and starts from the top, and SearchAgain continues from position.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace AsmIDE
{
	/// <summary>
	/// Interaction logic for FASMHelp.xaml
	/// </summary>
	public partial class FASMHelp : Window
	{
		/// <summary>
		/// Copied from the search dialog; when set, both search methods compare with
		/// OrdinalIgnoreCase.
		/// </summary>
		bool ignoreCase;

		/// <summary>
		/// Index in editor.Text where the next SearchAgain starts: one past the last match start,
		/// or 0 after a miss or a new topic.
		/// </summary>
		int position;
		int fontsize = 12;
 
		string search = "";

		public FASMHelp()
		{
			this.InitializeComponent();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			CommandBindings.Add(new CommandBinding(MyCommands.Search, SearchExecuted));
			CommandBindings.Add(new CommandBinding(MyCommands.SearchAgain, SearchAgainExecuted));

			// A stored size of zero or less keeps the 12 pt default from the XAML.
			int size = Basis.ReadRegInt(SingVar.C_REG_ADR, "\\FontSizeHelp");

			if (size > 0)
			{
				// The XAML default is unticked first so that only one size ends up ticked; a
				// stored size with no matching item (say 11) is still applied but leaves no item
				// ticked.
				mnFont12pg.IsChecked = false; 

				fontsize = size;
				// setfontsize also writes the value back to the registry, which here stores the
				// same number again.
				setfontsize(size);

				switch (size)
				{
					case 8: mnFont8pg.IsChecked = true; break;
					case 10: mnFont10pg.IsChecked = true; break;
					case 12: mnFont12pg.IsChecked = true; break;
					case 14: mnFont14pg.IsChecked = true; break;
					case 16: mnFont16pg.IsChecked = true; break;
					case 18: mnFont18pg.IsChecked = true; break;
					case 20: mnFont20pg.IsChecked = true; break;
					case 24: mnFont24pg.IsChecked = true; break;
					case 28: mnFont28pg.IsChecked = true; break;
				}
			} 


			this.setTree();
		}

		/// <summary>
		/// Rebuilds the tree on each call. The one-argument insertNode adds top-level categories,
		/// and the two-argument overload nests under the node it is given; only entries built with
		/// a help text carry content to show.
		/// </summary>
		private void setTree()
		{
			 
			tree.Items.Clear();

			TreeViewItem node;

			node = insertNode(new TreeHelpItem("Assemblerbefehle"));

			insertNode(node, new TreeHelpItem("Flags", HelpTexte.Flags)); 

			TreeViewItem node2 = insertNode(node, new TreeHelpItem("Transfer"));

		   
			insertNode(node2, new TreeHelpItem("Movsb / Movsw", HelpTexte.Mov));
			insertNode(node2, new TreeHelpItem("Lodsb / Lodsw", HelpTexte.Load));
			insertNode(node2, new TreeHelpItem("Stosb / Stosw", HelpTexte.Stos));
			insertNode(node2, new TreeHelpItem("Cmpsb / Cmpsw", HelpTexte.CmpBW));
			insertNode(node2, new TreeHelpItem("Scasb / Scasw", HelpTexte.ScasBW));
			insertNode(node2, new TreeHelpItem("Xchg", HelpTexte.Xchg));
			insertNode(node2, new TreeHelpItem("Xlat", HelpTexte.Xlat));

			node2 = insertNode(node, new TreeHelpItem("Arithmetic"));

			insertNode(node2, new TreeHelpItem("Add", HelpTexte.Add));
			insertNode(node2, new TreeHelpItem("Sub", HelpTexte.Sub));
			insertNode(node2, new TreeHelpItem("Mult", HelpTexte.Mult));
			insertNode(node2, new TreeHelpItem("ROR / ROL", HelpTexte.RORROL));
			insertNode(node2, new TreeHelpItem("SAR / SAL", HelpTexte.SARSAL));
			insertNode(node2, new TreeHelpItem("Div", HelpTexte.Div));
			insertNode(node2, new TreeHelpItem("BCD", HelpTexte.BCD));

			insertNode(node, new TreeHelpItem("Logik", HelpTexte.Logik));
			insertNode(node, new TreeHelpItem("Jumps, Vergleiche", HelpTexte.Jump));
			insertNode(node, new TreeHelpItem("Farben", HelpTexte.Farben));

			node = insertNode(new TreeHelpItem("Bios-Interrupts"));

			node2 = insertNode(node, new TreeHelpItem("10h Bildschirm"));

			insertNode(node2, new TreeHelpItem("Bildschirm löschen", HelpTexte.Bios10h_ScreenClear));
			insertNode(node2, new TreeHelpItem("Bildschirmfunktionen", HelpTexte.Bios10h_ScreenReadWrite));

			node2 = insertNode(node, new TreeHelpItem("16h Tastatur"));

			insertNode(node2, new TreeHelpItem("16h Tastatur", HelpTexte.Bios16h));

			node = insertNode(new TreeHelpItem("DOS-Interrupts"));

			node2 = insertNode(node, new TreeHelpItem("Ausgabe von Strings", HelpTexte.Dos21h_Write));
			node2 = insertNode(node, new TreeHelpItem("Einlesen von Strings", HelpTexte.Dos21h_Read));
			node2 = insertNode(node, new TreeHelpItem("Zeit", HelpTexte.Dos21h_Zeit));
			node2 = insertNode(node, new TreeHelpItem("Dateioperationen", HelpTexte.Dos21h_Datei));
			node2 = insertNode(node, new TreeHelpItem("Intr 25 (Sektor lesen)", HelpTexte.Dos25h));


			node = insertNode(new TreeHelpItem("Subroutinen", HelpTexte.Subroutine));

			node = insertNode(new TreeHelpItem("Makros", HelpTexte.Makro));

			node = insertNode(new TreeHelpItem("Program Segment Prefix (PSP)", HelpTexte.Psp));

			node = insertNode(new TreeHelpItem("CPU ID", HelpTexte.CPUID));

			node = insertNode(new TreeHelpItem("Beispiele"));

			node2 = insertNode(node, new TreeHelpItem("Ausgabe eines Strings", HelpTexte.Bsp_AusgabeString));
			node2 = insertNode(node, new TreeHelpItem("Schleife", HelpTexte.Bsp_Loop));
			node2 = insertNode(node, new TreeHelpItem("BCD-Befehle", HelpTexte.Bsp_BCD));
			node2 = insertNode(node, new TreeHelpItem("Ausgabe eines String mit einem Makro", HelpTexte.Bsp_MakroAusgabe1));
			node2 = insertNode(node, new TreeHelpItem("Ausgabe eines String mit einem Makro, wartet auf eine Taste", HelpTexte.Bsp_MakroAusgabe2));
			node2 = insertNode(node, new TreeHelpItem("Konvertierung einer zahl in einen String (AX2Char)", HelpTexte.Bsp_AX2Char));
			node2 = insertNode(node, new TreeHelpItem("Konvertierung einer zahl in einen String (AX2Char, komplette Datei", HelpTexte.Bsp_AX2CharKomplett));

		}

		/// <summary>
		/// Only leaves with text replace the editor contents and restart SearchAgain from the top;
		/// picking a category node leaves the previous text in place.
		/// </summary>
		private void tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
		{

			TreeViewItem node = (TreeViewItem)tree.SelectedItem;

			if (node != null)
			{
				TreeHelpItem item = (TreeHelpItem)node.Tag;

				if (item != null && item.Content.Length > 0)
				{
					editor.Text = item.Content;
					position = 0;
				}
			}
		}

		/// <summary>
		/// Adds a top-level node. Empty Content marks a heading, drawn blue and expanded so its
		/// children show without a click.
		/// </summary>
		TreeViewItem insertNode(TreeHelpItem item)
		{
			TreeViewItem knoten = new TreeViewItem();

			knoten.Header = item.Bez;

			knoten.Tag = item;

			if(item.Content.Length == 0)
			{ 
				knoten.Foreground = Brushes.Blue;
				knoten.IsExpanded = true;
			}

			tree.Items.Add(knoten);

			return knoten;
		}

		/// <summary>
		/// Attaches to parent instead of the tree root and colours headings red, so second-level
		/// groups such as Transfer and Arithmetic differ from the blue roots.
		/// </summary>
		TreeViewItem insertNode(TreeViewItem parent, TreeHelpItem item)
		{
			TreeViewItem knoten = new TreeViewItem();

			knoten.Header = item.Bez;

			knoten.Tag = item;
			
			if(item.Content.Length == 0)
			{
				knoten.Foreground = Brushes.Red;
				knoten.IsExpanded = true;
			}

			parent.Items.Add(knoten);

			return knoten;
		}

		/// <summary>
		/// Gives the font items radio-button behaviour by clearing all nine and ticking the clicked
		/// one; sender must be a MenuItem or the cast throws.
		/// </summary>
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

		private void mnFont_Click(object sender, RoutedEventArgs e)
		{
			MenuItem _item = (MenuItem)sender;

			clearFontMenues(sender);

			// Each font item carries its point size in Tag.
			setfontsize(Convert.ToInt32(_item.Tag));

		}

		/// <summary>
		/// Applies one size to the editor, the menu and the tree together, and stores it under
		/// FontSizeHelp, the key Window_Loaded reads on the next open.
		/// </summary>
		void setfontsize(int size)
		{
			Basis.WriteRegInt(SingVar.C_REG_ADR, "\\FontSizeHelp", size);

			fontsize = size;
			editor.FontSize = size;
			mainMenu.FontSize = size;
			tree.FontSize = size;

		}

		private void mnCopy_Click(object sender, RoutedEventArgs e)
		{
			editor.Copy();
		}

		private void mnSelectAll_Click(object sender, RoutedEventArgs e)
		{
			editor.SelectAll();
		}

		/// <summary>
		/// The dialog is modal; only a confirmed dialog replaces search and ignoreCase, so
		/// cancelling keeps the earlier SearchAgain state.
		/// </summary>
		void SearchExecuted(object sender, ExecutedRoutedEventArgs e)
		{ 

			FSearch _FSearch = new FSearch(this);

			_FSearch.ShowDialog();

			if (_FSearch.Result)
			{
				search = _FSearch.SearchString;
				ignoreCase = _FSearch.IgnoreCase;
				searchText();

			}

		 
		}

		void SearchAgainExecuted(object sender, ExecutedRoutedEventArgs e)
		{

			SearchAgain();

		}

		/// <summary>
		/// Always starts at index 0. Setting position one past the match start allows overlapping
		/// hits: in "abab", searching "ab" finds 0, SearchAgain then finds 2, the next call misses
		/// and sets position to 0 (-1 + 1), so the call after that starts over from the top.
		/// </summary>
		public void searchText()
		{
			position = 0;

			int stringPosition;

			if (ignoreCase)
			{
				stringPosition = editor.Text.IndexOf(search, position, StringComparison.OrdinalIgnoreCase);

			}
			else
			{
				stringPosition = editor.Text.IndexOf(search, position);
			}

			position = stringPosition + 1;

			if (stringPosition >= 0)
			{
				editor.Select(stringPosition, search.Length);

				editor.SelectionStart = stringPosition;
			}
			else
			{
				// Only the first search reports a miss; SearchAgain stays silent.
				MessageBox.Show("Die Suche war nicht erfolgreich.\r\nSuchwert: " + search, "Suchen", MessageBoxButton.OK, MessageBoxImage.Warning);
			}


		}

		/// <summary>
		/// Continues from position with the stored text and case setting; a miss shows nothing and
		/// leaves position at 0, so the following call starts over.
		/// </summary>
		public void SearchAgain()
		{

			int stringPosition;

			if (ignoreCase)
			{
				stringPosition = editor.Text.IndexOf(search, position, StringComparison.OrdinalIgnoreCase);

			}
			else
			{
				stringPosition = editor.Text.IndexOf(search, position);
			}

			position = stringPosition + 1;

			if (stringPosition >= 0)
			{
				editor.Select(stringPosition, search.Length);

				editor.SelectionStart = stringPosition;
			}
		}

		/// <summary>
		/// Toggles the check mark itself and then derives the wrapping mode from it.
		/// </summary>
		private void mnWordWrap_Click(object sender, RoutedEventArgs e)
		{
			mnWordWrap.IsChecked = !mnWordWrap.IsChecked;
			if (mnWordWrap.IsChecked)
			{
				editor.TextWrapping = TextWrapping.Wrap;
			}
			else
			{
				editor.TextWrapping = TextWrapping.NoWrap;
			}
		}
	}
}
