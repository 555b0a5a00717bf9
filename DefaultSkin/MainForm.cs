using System;
using Melteto.GUISS;

namespace DefaultSkin
{
    /// <summary>
    /// The view of TextEditor.MainForm: the controls it requires, looked up by their names.
    /// </summary>
    public partial class MainForm : FormWindow
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Skin.CreateForm sets WatchedObjects after the form is built, so current_Text is
            // linked to rtb_Text only here.
            this.WatchedObjects["current_Text"].OnSet += current_Text_OnSet;
            this.WatchedObjects["current_Text"].OnGet += current_Text_OnGet;
        }

        private void current_Text_OnSet(object sender, WatchedObjectSetEventArgs e)
        {
            this.rtb_Text.Text = (string)e.NewValue;
        }

        private void current_Text_OnGet(object sender, WatchedObjectGetEventArgs e)
        {
            e.ValueToReturn = this.rtb_Text.Text;
        }
    }
}
