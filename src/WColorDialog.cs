namespace AsmIDE
{
    /// <summary>
    /// Colour picker for the options: the standard Windows colour dialog, preset with the colour
    /// given. Red, Green and Blue hold the choice once Retcode is true.
    /// </summary>
    public class WColorDialog
    {
        private bool retcode = false;
        private int red;
        private int green;
        private int blue;

        public bool Retcode
        {
            get { return retcode; }
        }

        public int Red
        {
            get { return red; }
        }

        public int Green
        {
            get { return green; }
        }

        public int Blue
        {
            get { return blue; }
        }

        public void setColor(int red, int green, int blue)
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
        }

        public void ShowDialog()
        {
            var dialog = new System.Windows.Forms.ColorDialog();
            dialog.FullOpen = true;
            // Cast to byte as the windows do when they paint a stored colour.
            dialog.Color = System.Drawing.Color.FromArgb((byte)red, (byte)green, (byte)blue);
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                red = dialog.Color.R;
                green = dialog.Color.G;
                blue = dialog.Color.B;
                retcode = true;
            }
        }
    }
}
