using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Melteto.GUISS;
using Xunit;

namespace Tests
{
    public class TextEditorTests
    {
        /// <summary>
        /// Joins a FormParent to the built skin the way Program does.
        /// </summary>
        internal static FormWindow CreateForm(FormParent formParent)
        {
            Skin skin = new Skin();
            skin.LoadSkin(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Skins", "DefaultSkin.dll"));
            return skin.CreateForm(formParent);
        }

        internal static Control GetControl(FormWindow window, string name)
        {
            return (Control)window.GetRegisteredControl(name).ControlObject;
        }

        /// <summary>
        /// Presses the named control, then answers the dialog it opens as a user would: types the
        /// file name into its name box, if it has one, and presses the dialog's button. Mono's file
        /// dialog can hang when closed while it still draws the image files of its folder, so the
        /// answer waits half a second.
        /// </summary>
        static void Click(FormWindow window, string name, string fileName, string button)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            int ticksOpen = 0;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                if (dialog is FormWindow || ++ticksOpen < 5)
                {
                    return;
                }
                timer.Stop();
                Button pressed = null;
                foreach (Control c in dialog.Controls)
                {
                    ComboBox nameBox = c as ComboBox;
                    if (nameBox != null && nameBox.DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        nameBox.Text = fileName;
                    }
                    if (c is Button && c.Text == button)
                    {
                        pressed = (Button)c;
                    }
                }
                pressed.PerformClick();
            };
            timer.Start();
            ((Button)GetControl(window, name)).PerformClick();
        }

        /// <summary>
        /// A file in a new folder, which holds no image files for the dialogs to draw.
        /// </summary>
        static string TempFile(string text)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string fileName = Path.Combine(folder, "file.txt");
            File.WriteAllText(fileName, text);
            return fileName;
        }

        [Fact]
        public void SkinLinksCurrentTextToTheTextBox()
        {
            TextEditor.MainForm editor = new TextEditor.MainForm();
            FormWindow window = CreateForm(editor);
            window.Show();
            foreach (string name in editor.DeclareRequiredControls().Keys)
            {
                Assert.NotNull(window.GetRegisteredControl(name));
            }
            Control rtb_Text = GetControl(window, "rtb_Text");
            window.WatchedObjects["current_Text"].Object = "from the logic";
            Assert.Equal("from the logic", rtb_Text.Text);
            rtb_Text.Text = "typed";
            Assert.Equal("typed", window.WatchedObjects["current_Text"].Object);
            window.Close();
        }

        [Fact]
        public void OpenShowsTheFileAndSaveAsWritesTheEditedText()
        {
            string opened = TempFile("first");
            string savedAs = Path.ChangeExtension(opened, "saved");
            FormWindow window = CreateForm(new TextEditor.MainForm());
            window.Show();
            Click(window, "btn_Open", opened, "Open");
            Assert.Equal("first", GetControl(window, "rtb_Text").Text);
            // A character outside ASCII is saved as it stands.
            GetControl(window, "rtb_Text").Text = "edited \u00e9";
            Click(window, "btn_SaveAs", savedAs, "Save");
            Assert.Equal("edited \u00e9", File.ReadAllText(savedAs));
            window.Close();
        }

        [Fact]
        public void SaveOverwritesTheFileOnlyOnOk()
        {
            string opened = TempFile("first");
            FormWindow window = CreateForm(new TextEditor.MainForm());
            window.Show();
            Click(window, "btn_Open", opened, "Open");
            GetControl(window, "rtb_Text").Text = "second";
            Click(window, "btn_Save", null, "OK");
            Assert.Equal("second", File.ReadAllText(opened));
            GetControl(window, "rtb_Text").Text = "third";
            Click(window, "btn_Save", null, "Cancel");
            Assert.Equal("second", File.ReadAllText(opened));
            window.Close();

            // With no file yet, Save asks for one as Save As does.
            string savedAs = Path.ChangeExtension(opened, "saved");
            window = CreateForm(new TextEditor.MainForm());
            window.Show();
            GetControl(window, "rtb_Text").Text = "new";
            Click(window, "btn_Save", savedAs, "Save");
            Assert.Equal("new", File.ReadAllText(savedAs));
            window.Close();
        }

        [Fact]
        public void ChangeColorColoursTheSelection()
        {
            FormWindow window = CreateForm(new TextEditor.MainForm());
            window.Show();
            RichTextBox rtb_Text = (RichTextBox)GetControl(window, "rtb_Text");
            rtb_Text.Text = "red black";
            rtb_Text.Select(0, 3);
            rtb_Text.SelectionColor = Color.Red;
            // The dialog starts from the selection's colour, which is not red over the whole text.
            rtb_Text.SelectAll();
            Click(window, "btn_ChangeColor", null, "OK");
            rtb_Text.Select(0, 3);
            Assert.NotEqual(Color.Red, rtb_Text.SelectionColor);
            window.Close();
        }
    }
}
