/*
 * Wraps the file browser in a dock panel that lets the browser fill all of its space, passes the
 * middleware on at construction and forwards font size changes.
 */
using System.Windows.Controls;
using System.Windows;

namespace AsmIDE
{
    class DockPanelFileList : DockPanel
    {
        private IMiddleware middleware;

        public void setFontsize(int size)
        {
            this.filelist.setFontsize(size);
        }
        private MyFileList filelist = null;
        public DockPanelFileList(IMiddleware middleware) : base()
        {
            this.middleware = middleware;
            this.filelist = new MyFileList(this.middleware);
            this.LastChildFill = true;
            this.Children.Add(filelist);
        }
    }
}
