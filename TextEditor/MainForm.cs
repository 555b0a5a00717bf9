/*
 * Provides a text editor window built on the FormParent base. It declares the controls, event
 * handlers and watched values it needs, and its handlers open, save and recolor text. Text moves
 * between disk and the watched value current_Text. The fileName field holds the target path: Open
 * and Save As set it, and Save reuses it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Melteto.GUISS;
using System.IO;
namespace TextEditor
{
    public class MainForm : FormParent
    {
        /// <summary>
        /// Assigned in MainForm_Load from the registered control and null until then, so the color
        /// handler relies on Load having run first.
        /// </summary>
        RichTextBox rtb_Text;
        // The file last opened or saved as; Save overwrites it.
        string fileName;
        public override string FormName
        {
            get { return "MainForm"; }
        }
        public override System.Collections.Generic.Dictionary<string, Type> DeclareRequiredControls()
        {
            Dictionary<string, Type> required_Controls = new Dictionary<string, Type>();
            // MainForm_Load casts the control registered under this name to RichTextBox, so it
            // must be one or the cast throws.
            required_Controls.Add("rtb_Text", typeof(RichTextBox));
            required_Controls.Add("btn_Open", null);
            required_Controls.Add("btn_Save", null);
            required_Controls.Add("btn_SaveAs", null);
            required_Controls.Add("btn_ChangeColor", null);

            return required_Controls;
        }

        public override System.Collections.Generic.List<Melteto.GUISS.SubscribedEvent> DeclareEventsToSubscribeTo()
        {
            List<SubscribedEvent> subscribed_Events = new List<SubscribedEvent>();

            // Each control name here must match a key declared in DeclareRequiredControls, and
            // each handler receives its arguments as an object array.
            subscribed_Events.Add(new SubscribedEvent(null, "Load", MainForm_Load));
            subscribed_Events.Add(new SubscribedEvent("btn_Open", "Click", btn_Open_Click));
            subscribed_Events.Add(new SubscribedEvent("btn_Save", "Click", btn_Save_Click));
            subscribed_Events.Add(new SubscribedEvent("btn_SaveAs", "Click", btn_SaveAs_Click));
            subscribed_Events.Add(new SubscribedEvent("btn_ChangeColor", "Click", btn_ChangeColor_Click));
            return subscribed_Events;
        }

        public override System.Collections.Generic.Dictionary<string, WatchedObject> DeclareWatchedObjects()
        {
            Dictionary<string, WatchedObject> watchedProperties = new Dictionary<string, WatchedObject>();
            // The document's text passes through this entry: Open stores the file contents in it
            // and WriteFile writes its ToString value, so a new document starts empty.
            watchedProperties.Add("current_Text", new WatchedObject(""));
      
            return watchedProperties;
        }
        private void MainForm_Load(object[] parameters)
        {
            rtb_Text = (RichTextBox)FormWindow.GetRegisteredControl("rtb_Text").ControlObject;
        }
        private void btn_Open_Click(object[] parameters)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "Select file to open...";
            // Cancelling leaves both the current text and fileName untouched.
            if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
                return;
            StreamReader streamReader= new StreamReader(openFileDialog1.FileName);
            FormWindow.WatchedObjects["current_Text"].Object = streamReader.ReadToEnd();
            streamReader.Close();
            // Recorded only after the read finishes, so a later Save overwrites the file that was
            // opened.
            fileName = openFileDialog1.FileName;
           
        }
        private void btn_Save_Click(object[] parameters)
        {
            // Until a file has been opened or saved there is nothing to overwrite.
            if (fileName == null)
            {
                btn_SaveAs_Click(parameters);
                return;
            }
            // Cancel aborts without writing; OK overwrites the file at fileName.
            if (MessageBox.Show("Are you sure you want to overwrite?","Question", MessageBoxButtons.OKCancel,MessageBoxIcon.Question) == DialogResult.Cancel)
                return;
            WriteFile();
        }
        private void btn_SaveAs_Click(object[] parameters)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel)
                return;
            // Set before writing so that a later Save reuses this path without showing the dialog
            // again.
            fileName = saveFileDialog1.FileName;
            WriteFile();
        }
        private void WriteFile()
        {
            // Passing false truncates an existing file instead of appending. The writer's UTF-8, the
            // encoding Open reads by default, keeps each character outside the ASCII range.
            StreamWriter streamWriter = new StreamWriter(fileName, false);
            streamWriter.Write(FormWindow.WatchedObjects["current_Text"].Object.ToString());
            // Echoes the same text to the console output as well as to the file.
            Console.Write(FormWindow.WatchedObjects["current_Text"].Object.ToString());
            
            streamWriter.Close();
            
        }
        private void btn_ChangeColor_Click(object[] parameters)
        {
            ColorDialog colorDialog1 = new ColorDialog();
            // Starting from the current selection color means confirming the dialog unchanged
            // keeps that color.
            colorDialog1.Color = rtb_Text.SelectionColor;
            if (colorDialog1.ShowDialog() == DialogResult.Cancel)
                return;
            // SelectionColor recolors only the selected text, or the text typed next at the caret
            // when nothing is selected.
            rtb_Text.SelectionColor = colorDialog1.Color;

        }
    }
    
}
