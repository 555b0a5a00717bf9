using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melteto.GUISS
{
    /// <summary>
    /// Logic side of a form: subclasses declare the name, required controls, events and watched
    /// values that Skin.CreateForm consumes.
    /// </summary>
    public abstract class FormParent
    {
        /// <summary>
        /// Set only by Skin.CreateForm, after validation and event wiring succeed.
        /// </summary>
        internal FormWindow formWindow;

        /// <summary>
        /// Gets the formname. This should be the same name as the FormWindow uses.
        /// </summary>
        public abstract string FormName
        {
            get;
        }
        /// <summary>
        /// SHOULD BE INITIALIZED WITH KEY(!)-VALUE PAIRS!!!!
        /// <para>Provide a Dictionary in which you can specify all Controls of the FormWindow you're about to use and their types.</para>
        /// <para>IMPORTANT: Control Types are being checked in Form-Initialization!!! If the controls of the FormWindow don't match this Declaration-Types, an exception will occur.</para>
        /// <para>The KEY (KeyValuePair) must be the NAME of the CONTROL (e.g. Control.Name), the VALUE (KeyValuePair) must be Control's TYPE (e.g. typeof(Button) or Button.GetType()).</para>
        /// </summary>
        /// <returns></returns>
        public abstract Dictionary<string, Type> DeclareRequiredControls();

        /// <summary>
        /// Provide a List of EventHandlers which will be called if the given Event occurs (in FormWindow or its child controls).
        /// </summary>
        /// <returns></returns>
        public abstract List<SubscribedEvent> DeclareEventsToSubscribeTo();

        /// <summary>
        /// SHOULD BE INITIALIZED WITH KEY(!)-VALUE PAIRS!!!!
        /// <para>Provide a Dictionary in which you can specify any WatchedObjects.</para>
        /// <para>The key-parameter requires the KEY and the object-parameter requires the VALUE for each entry</para>
        /// </summary>
        /// <returns></returns>
        public abstract Dictionary<string, WatchedObject> DeclareWatchedObjects();

        /// <summary>
        /// Gets the formwindow the class is linked to (linked by name).
        /// </summary>
        public FormWindow FormWindow
        {
            get
            {
                return formWindow;
            }
        }

        /// <summary>
        /// Lists the declared required controls on the console to help match a skin to its logic
        /// class.
        /// </summary>
        public void PrintRequiredControls()
        {
            Console.WriteLine("");
            Console.WriteLine("=== " + FormName + " : Required Controls ===");
            foreach (KeyValuePair<string, Type> k in DeclareRequiredControls())
            {
                // A null Type value, which the required-control check allows, prints as an empty type.
                Console.WriteLine("Control Key: {0} - Control Type: {1}", k.Key, k.Value == null ? "" : k.Value.ToString());
            }
            Console.WriteLine("/=== " + FormName + " : Required Controls ===");
            Console.WriteLine("");
        }
    }
}
