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
            

            SkinPicker renderer = new SkinPicker();
          
            // Every file in the Skins folder under the program's folder is listed. If that folder
            // is missing, GetFiles throws before any window opens.
            foreach (string skin in Directory.GetFiles(Application.StartupPath + @"\Skins\"))
            {
                renderer.listBox1.Items.Add(Path.GetFileName(skin));
                
            }
            // Preselecting the first name means the picker only starts empty when the folder has
            // no files.
            if (renderer.listBox1.Items.Count != 0)
            {
                renderer.listBox1.Text = renderer.listBox1.Items[0].ToString();
            }
            renderer.ShowDialog();
            
            Skin window = new Skin();
            // This uses whatever name the picker holds once its dialog has closed.
            window.LoadSkin(Application.StartupPath + @"\Skins\" + renderer.listBox1.Text);
            
            Application.Run(window.CreateForm(new MainForm()));
        }

       
    }
}
