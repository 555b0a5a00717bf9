using System;
using System.Windows.Forms;

namespace TextEditor
{
    /// <summary>
    /// Lists the files of the Skins folder; Program loads the name listBox1 holds once the dialog
    /// has closed.
    /// </summary>
    public partial class SkinPicker : Form
    {
        public SkinPicker()
        {
            InitializeComponent();
        }
    }
}
