using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Melteto.GUISS
{
    /// <summary>
    /// Builds RegistrableControl trees from the WinForms control hierarchy so a FormWindow can be
    /// searched by control name at any depth.
    /// </summary>
    public static class HelperFunctions
    {
        /// <summary>
        /// Registers all controls of the given FormWindow. Can be used to automatically initializes the GUISS-Form.
        /// </summary>
        /// <param name="formWindow">The FormWindow in which to register all existing (top-level) controls.</param>
        /// <param name="filter">A Collection in which you can add control names, which shouldn't be registered (optional).</param>
        public static void RegisterAllControls(FormWindow formWindow, Collection<string> filter)
        {
            // Fails early; the loop below would otherwise throw a NullReferenceException with no
            // parameter name.
            if (formWindow == null) throw new ArgumentNullException("formWindow");

            foreach (System.Windows.Forms.Control cont in formWindow.Controls)
            {
                // A filtered name skips the control and its whole subtree, because the recursion
                // below is never entered for it.
                if (filter == null || (!filter.Contains(cont.Name)))
                {
                    //GETS THE "ROOT" CONTROL (CRAWLING ON TOP LEVEL)
                    RegistrableControl rControl = new RegistrableControl();
                    rControl.Name = cont.Name;
                    // ControlObject holds the live WinForms control, so later event subscription
                    // attaches to the real instance.
                    rControl.ControlObject = cont;

                    //GETS ALL OF THE CHILD-CONTROLS RECURSIVELY (CRAWLING RECURSIVELY OF A ROOT CONTROL)
                    rControl.ChildControls.AddRange(GetChildControls(rControl, filter));

                    //REGISTERS THE CONTROL INTO THE FORMWINDOW
                    formWindow.RegisterControl(rControl);
                }
            }



        }

        /// <summary>
        /// Recursive private searchmethod which gets all child controls crawling recursively through the roots.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="filter">A Collection in which you can add control names, which shouldn't be registered (optional). Controls which match a name inside the filter won't be registered.</param>
        /// <returns></returns>
        private static List<RegistrableControl> GetChildControls(RegistrableControl control, Collection<string> filter)
        {
            List<RegistrableControl> childControls = new List<RegistrableControl>();

            // The cast assumes every ControlObject here is a WinForms Control; this holds because
            // only Controls are stored by this class.
            foreach (System.Windows.Forms.Control c in ((System.Windows.Forms.Control)control.ControlObject).Controls)
            {
                if (filter == null || (!filter.Contains(c.Name)))
                {
                    RegistrableControl r = new RegistrableControl();
                    r.Name = c.Name;
                    r.ControlObject = c;

                    // Depth-first recursion; the tree depth equals the nesting depth of containers
                    // such as panels and group boxes.
                    r.ChildControls.AddRange(GetChildControls(r, filter));

                    childControls.Add(r);
                }
            }
            return childControls;
        }
    }
}
