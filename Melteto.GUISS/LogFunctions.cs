using System;
using Melteto.GUISS.Properties;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

namespace Melteto.GUISS
{
    /// <summary>
    /// Static event hub: messages reach only handlers attached to OnLogEntryAdded, and Write does
    /// nothing when none are attached.
    /// </summary>
    public static class Log
    {
        public static event EventHandler<LogEventArgs> OnLogEntryAdded;

        /// <summary>
        /// Checks whether handlers are registered for Log.OnLogEntryAdded or not. Returns TRUE if handlers are registered, otherwise FALSE.
        /// </summary>
        /// <returns></returns>
        public static bool HandlerIsSet()
        {
            if (OnLogEntryAdded == null)
                return false;
            else
                return true;
        }

        /// <summary>
        /// The sender passed to handlers is always null because the log has no instance.
        /// </summary>
        public static void Write(string message)
        {
            // The null check is needed: raising an event with no subscribers throws a
            // NullReferenceException.
            if (OnLogEntryAdded != null)
                OnLogEntryAdded(null, new LogEventArgs(message));
        }

        public static void ShowChangeLog()
        {
            Form ChangeLogWindow = new Form();
            ChangeLogWindow.Text = "GUISS Change Log";
            ChangeLogWindow.Size = new System.Drawing.Size(250, 250);
            ChangeLogWindow.StartPosition = FormStartPosition.CenterParent;
            ChangeLogWindow.ShowIcon = false;
            ChangeLogWindow.ShowInTaskbar = false;
            ChangeLogWindow.MinimizeBox = false;

            RichTextBox rtb = new RichTextBox();
            rtb.Text = ChangeLog;
            rtb.Dock = DockStyle.Fill;
            rtb.ReadOnly = true;
            rtb.BackColor = Color.White;
            rtb.LinkClicked += new LinkClickedEventHandler(rtb_LinkClicked);

            ChangeLogWindow.Controls.Add(rtb);
            // ShowDialog blocks until the window closes; the form is created anew on every call and
            // disposed, with its text box, once it has closed.
            ChangeLogWindow.ShowDialog();
            ChangeLogWindow.Dispose();
        }

        #region Private Functions
        /// <summary>
        /// Links in the change log text open through the shell, so the default handler for that
        /// link type runs.
        /// </summary>
        static void rtb_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Process.Start(e.LinkText);
        }
        #endregion

        #region Public Properties
        public static string ChangeLog
        {
            get
            {
                return Resources.ChangeLog;
            }
        }
        #endregion
    }

    /// <summary>
    /// Urgency is an untyped object and is null when the single-argument constructor is used.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        private string myMessage = "";
        private object myUrgency;

        public LogEventArgs(string message)
        {
            myMessage = message;
        }

        public LogEventArgs(string message, object urgency)
        {
            myMessage = message;
            myUrgency = urgency;
        }

        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message
        {
            get
            {
                return this.myMessage;
            }
        }

        /// <summary>
        /// Gets the urgency. At the moment this is nothing but an object.
        /// </summary>
        public object Urgency
        {
            get
            {
                return this.myUrgency;
            }
        }

        /// <summary>
        /// Developer specific value.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// You can use this property to enclose an exception.
        /// </summary>
        public Exception Exception { get; set; }
    }
}
