using System.Windows;
using System.Windows.Controls;

namespace AsmIDE
{
    /// <summary>
    /// A source tab: its header shows the file name beside a small close button, which asks the
    /// main window to close the tab with this number.
    /// </summary>
    public class MyTabItem : TabItem
    {
        private IDeleteTabExecuted deleteTab;
        private int nr;
        private TextBlock title = new TextBlock();

        public MyTabItem(IDeleteTabExecuted deleteTab, int nr)
        {
            this.deleteTab = deleteTab;
            this.nr = nr;

            var bnClose = new Button();
            bnClose.Content = "x";
            bnClose.ToolTip = "Schließen";
            bnClose.Margin = new Thickness(5, 0, 0, 0);
            bnClose.Padding = new Thickness(3, 0, 3, 0);
            bnClose.Click += bnClose_Click;

            var header = new StackPanel();
            header.Orientation = Orientation.Horizontal;
            title.VerticalAlignment = VerticalAlignment.Center;
            header.Children.Add(title);
            header.Children.Add(bnClose);
            Header = header;
        }

        public int Nr
        {
            get { return nr; }
        }

        public string Title
        {
            get { return title.Text; }
            set { title.Text = value; }
        }

        private void bnClose_Click(object sender, RoutedEventArgs e)
        {
            deleteTab.DeleteTabExecuted(nr);
        }
    }
}
