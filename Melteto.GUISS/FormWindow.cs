using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace Melteto.GUISS
{
    public class FormWindow : Form
    {
        /// <summary>
        /// With the aid of the Dictionary you can engage a WatchedObject which is subscribed to the current FormWindow.
        /// To subscribe to a FormWindow, assign it to the FormParent.
        /// The Key must match the Key defined inside the FormParent's DeclareWatchedObjects function.
        /// </summary>
        public Dictionary<string, WatchedObject> WatchedObjects = new Dictionary<string, WatchedObject>();
        private List<RegistrableControl> ExposedControls = new List<RegistrableControl>();

        #region Register Control Functions
        /// <summary>
        /// Registers a control which can later be retrieved by the FormParent.
        /// </summary>
        /// <param name="name">Name of the control (must match the one declared in DeclareRequiredcontrols)</param>
        /// <param name="sourceobject">Object to be exposed</param>
        public void RegisterControl(string name, object sourceobject)
        {
            RegistrableControl c = new RegistrableControl();
            c.Name = name;
            c.ControlObject = sourceobject;
            ExposedControls.Add(c);
        }

        /// <summary>
        /// Registers a control which can later be retrieved by the FormParent.
        /// </summary>
        /// <param name="name">Name of the control (must match the one declared in DeclareRequiredcontrols)</param>
        /// <param name="sourceobject">Object to be exposed</param>
        /// <param name="overwrite">If true, the control will overwrite an already registered control with the same name.</param>
        public void RegisterControl(string name, object sourceobject, bool overwrite)
        {
            // IF THE FORM DOESNT CONTAIN A REGISTERED CONTROL WITH THE GIVEN COMPONENT
            // => THEN THE CONTROL CAN BE REGISTERD, WHATEVER overwrite IS.
            if (!ContainsRegisteredControl(name))
            {
                RegistrableControl c = new RegistrableControl();
                c.Name = name;
                c.ControlObject = sourceobject;

                ExposedControls.Add(c);
            }
            // IF OVERWRITE IS FALSE AND THE FORM CONTAINS A REGISTERED CONTROL WITH THE GIVEN NAME
            // => THEN THE EXCEPTION WILL BE THROWN THAT THE CONTROL IS ALREADY REGISTERED
            else if (!overwrite && ContainsRegisteredControl(name))
            {
                throw new ControlAlreadyRegisteredException("The Control is already registerd." + System.Environment.NewLine + "Control Name: " + name + System.Environment.NewLine + "Control Type: " + sourceobject.GetType().ToString());
            }
            // IF OVERWRITE IS TRUE AND A REGISTERD CONTROL NAME EXISTS
            // => THE RegisteredControl WHICH IS ALLREADY IN THE LIST WILL BE OVERWRITTEN BY THE NEW SOURCEOBJECT
            else if (overwrite && ContainsRegisteredControl(name))
            {
                GetRegisteredControl(name).ControlObject = sourceobject;
            }
        }

        /// <summary>
        /// Registers a control which can later be retrieved by the FormParent.
        /// </summary>
        /// <param name="rc"></param>
        public void RegisterControl(RegistrableControl rc)
        {
            this.ExposedControls.Add(rc);
        }
        #endregion

        #region Get And Contains Functions
        /// <summary>
        /// Gets a value indicating whether a control by the given name has already been registered; TRUE when it does, FALSE when it doesn't.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public bool ContainsRegisteredControl(string name)
        {
            foreach(RegistrableControl c in ExposedControls)
            {
                if (c.Name == name) return true;
                if (GetRegisteredControl(c, name) != null) return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the registered control by the given name (via name).
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public RegistrableControl GetRegisteredControl(string name)
        {
            foreach (RegistrableControl c in ExposedControls)
            {
                if (c.Name == name) return c;
                if (GetRegisteredControl(c, name) != null) return GetRegisteredControl(c, name);
            }
            return null;
        }

        private RegistrableControl GetRegisteredControl(RegistrableControl c, string name)
        {
            if (c == null) return null;
            if (c.ChildControls == null) return null;
            if (c.Name == "" | c.Name == null) return null;

            foreach (RegistrableControl c2 in  c.ChildControls)
            {
                if (!(c2.Name == null | c2.Name == "" | c2.ControlObject == null))
                {
                    if (c2.Name == name) return c2;
                    RegistrableControl found = GetRegisteredControl(c2, name);
                    if (found != null) return found;
                }
            }
            return null;
        }
        #endregion

        #region Form Initialization and Assembly Analyzing
        /// <summary>
        /// Crawls through all of the top layer controls of this form and all of their child controls recursively and either auto- or manually registeres them.
        /// Use this function to automatically initializes the form.
        /// </summary>
        public void RegisterAllControls()
        {
            HelperFunctions.RegisterAllControls(this, null);
        }
        #endregion
    }
}
