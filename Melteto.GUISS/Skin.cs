/*
 * Loads an assembly file and keeps every type whose direct base type is FormWindow, then builds
 * FormWindow instances for FormParent objects by matching the parent's FormName with a type's
 * simple name. CreateForm is the usual path: it creates and auto-registers a fresh window, checks
 * the parent's required controls against it, copies in the watched objects, wires each declared
 * event through its own Subscriber, and finally links the window back into the parent. LoadSkin
 * must run first, since Forms is empty until then, and it runs only once per Skin.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Collections.ObjectModel;

namespace Melteto.GUISS
{
    [Serializable]
    public class Skin
    {
        /// <summary>
        /// Guards LoadSkin; it is only ever set to true, so a Skin loads at most one assembly.
        /// </summary>
        private bool IsLoaded = false;
        public Collection<System.Type> Forms = new Collection<System.Type>();

        public Skin()
        {
        }

        public void LoadSkin(string fileName)
        {
            if (IsLoaded)
            {
                throw new SkinAlreadyLoadedException("Skin is already loaded.");
            }


            AssemblyName assemblyName = AssemblyName.GetAssemblyName(fileName);

            Assembly a = Assembly.Load(assemblyName);

            foreach (Type t in a.GetTypes())
            {
                // Only direct subclasses qualify: a type that derives from another FormWindow
                // subclass has a different BaseType and is skipped.
                if (t.BaseType == typeof(GUISS.FormWindow))
                    Forms.Add(t);
            }

            IsLoaded = true;
        }

        #region Forms

        /// <summary>
        /// Tries to link the FormParent to an existing FormWindow (by relationship, FormParent.FormName - FormWindow.Name).
        /// Registers Subscribers (if existing) automatically and returns a well prepared FormWindow.
        /// </summary>
        /// <param name="formParent"></param>
        /// <returns></returns>
        public FormWindow CreateForm(FormParent formParent)
        {

            FormWindow f = GetFormWindowByRelationship(formParent);
            if (f == null)
            {
                throw new NotLinkedException("The FormParent isn't linked to a FormWindow. The classes are linked via the FormParent's FormName- and the FormWindow's Name property.");
            }

            // The check runs before any event wiring, so a failing parent gets no handlers
            // attached and its formWindow stays unset.
            MissingRequiredControlException ex = ContainsRequiredControls(formParent, f);
            if (ex != null)
            {
                throw ex;
            }


            // Replaces the window's dictionary with the parent's declared one, which the window
            // then shares by reference.
            f.WatchedObjects = formParent.DeclareWatchedObjects();

            foreach (SubscribedEvent e in formParent.DeclareEventsToSubscribeTo())
            {
                var sub = new Subscriber();

                // A null control name subscribes to an event on the window itself. Otherwise the
                // name must be registered on the window, possibly as a nested child; if it is not,
                // GetRegisteredControl returns null and the dereference throws.
                if (e.ControlName == null)
                {
                    sub.Subscribe(f, e.EventName);
                }
                else
                {
                    sub.Subscribe(f.GetRegisteredControl(e.ControlName).ControlObject, e.EventName);
                }
                // Each declared event gets its own Subscriber, so handlers from different entries
                // never share an EventRaised list.
                sub.EventRaised += e.EventHandler;

            }

            formParent.formWindow = f;

            return f;
        }

        internal FormWindow CreateInstance(Type t)
        {
            FormWindow f = (FormWindow)Activator.CreateInstance(t);


            // Registration happens here, so every window returned by a name lookup already has its
            // control tree ready for the required-control check.
            f.RegisterAllControls();
            return f;
        }

        public FormWindow GetFormWindowByName(string formName)
        {
            foreach (Type t in this.Forms)
            {
                // Compares the type's simple name, case-sensitive and without its namespace; each
                // call creates a new instance, so two calls return two distinct windows.
                if (t.Name == formName) return this.CreateInstance(t);
            }
            return null;
        }
        /// <summary>
        /// Gets the FormWindow which calls FormParent belong to (by relationship)
        /// </summary>
        /// <param name="formParent"></param>
        /// <returns></returns>
        public FormWindow GetFormWindowByRelationship(FormParent formParent)
        {
            if (formParent == null) return null;
            return GetFormWindowByName(formParent.FormName);
        }

        /// <summary>
        /// Checks whether the given formParent contains all requiredControlsObjects, needed for the formWindow.
        /// Returns the first missing control OR an exception if missing, otherwise NULL.
        /// </summary>
        /// <param name="formParent"></param>
        /// <param name="formWindow"></param>
        /// <returns></returns>
        private MissingRequiredControlException ContainsRequiredControls(FormParent formParent, FormWindow formWindow)
        {

            foreach (KeyValuePair<string, Type> k in formParent.DeclareRequiredControls())
            {
                if (formWindow.GetRegisteredControl(k.Key) != null)
                {
                    // The type check is exact: declaring typeof(Control) for a Button fails,
                    // because Button's GetType() is not Control. A null declared type accepts any
                    // type.
                    if (k.Value == null || formWindow.GetRegisteredControl(k.Key).ControlObject.GetType() == k.Value)
                    {
                        continue;
                    }
                    else
                    {
                        return new MissingRequiredControlException("Missing Required Control (or its type is incorrect): " + k.Key +
                            Environment.NewLine +
                            "The FormWindow doesn't contain all controls needed by FormParent. Make sure that all ExposedControls are of the same type as their RequiredControl counterparts! Use GUISS.HelperFunctions.PrintRequiredControls() function.", k.Key, k.Value.ToString());
                    }
                }
                else
                {
                    if (k.Value == null)
                    {
                        return new MissingRequiredControlException("Missing Required Control (or its type is incorrect): " + k.Key +
                            Environment.NewLine + "The FormWindow doesn't contain all controls needed by FormParent. Make sure that all ExposedControls are of the same type as their RequiredControl counterparts! Use GUISS.HelperFunctions.PrintRequiredControls() function.");
                    }
                    else
                    {
                        return new MissingRequiredControlException("Missing Required Control (or its type is incorrect): " + k.Key +
                            Environment.NewLine + "The FormWindow doesn't contain all controls needed by FormParent. Make sure that all ExposedControls are of the same type as their RequiredControl counterparts! Use GUISS.HelperFunctions.PrintRequiredControls() function.", k.Key, k.Value.ToString());
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
