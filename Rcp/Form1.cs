using System.Windows.Forms;

namespace RACSControllersSDK
{
    /// <summary>
    /// The program's main window.
    /// </summary>
    public class Form1 : Form
    {
        public Form1()
        {
            Text = "RCP";
            Width = 900;
            Height = 600;
        }
    }
}
