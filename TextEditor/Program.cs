/*
 * Starts the application by letting the user pick a skin file from the Skins folder, loading that
 * skin, and running the editor window it creates from a new MainForm.
 */
using System;
using System.Windows.Forms;
using Melteto.GUISS;
using System.IO;
namespace TextEditor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            

            SkinPicker skinPicker = new SkinPicker();
          
            // Directory.GetFiles throws if the Skins folder beside the executable is missing. Only
            // bare file names are listed, so the full path is rebuilt when loading.
            foreach (string skinFile in Directory.GetFiles(Application.StartupPath + @"\Skins\"))
            {
                skinPicker.listBox1.Items.Add(Path.GetFileName(skinFile));
                
            }
            if (skinPicker.listBox1.Items.Count != 0)
            {
                // Preselects the first skin so that closing the picker without choosing still
                // gives a name.
                skinPicker.listBox1.Text = skinPicker.listBox1.Items[0].ToString();
            }
            skinPicker.ShowDialog();
            
            Skin skin = new Skin();
            // The picker's dialog result is not checked, so whatever name the list shows when it
            // closes is loaded.
            skin.LoadSkin(Application.StartupPath + @"\Skins\" + skinPicker.listBox1.Text);
            
            Application.Run(skin.CreateForm(new MainForm()));
        }

       
    }
}
