/*
 * Wraps a stored value so that reads and writes raise events: OnGet handlers may replace what a
 * read returns, and OnSet handlers see the old and new values before the store.
 */
using System;

namespace Melteto.GUISS
{
    public class WatchedObjectSetEventArgs : EventArgs
    {
        private object oldValue;
        private object newValue;

        public object OldValue
        {
            get
            {
                return this.oldValue;
            }
        }

        public object NewValue
        {
            get
            {
                return this.newValue;
            }
        }

        public WatchedObjectSetEventArgs(object oldValue, object newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }
    }

    public class WatchedObjectGetEventArgs : EventArgs
    {
        public object ValueToReturn { get; set; }

        public WatchedObjectGetEventArgs(object defaultValue)
        {
            ValueToReturn = defaultValue;
        }
    }

    public class WatchedObject
    {
        private object myObject;

        public event EventHandler<WatchedObjectGetEventArgs> OnGet;

        public event EventHandler<WatchedObjectSetEventArgs> OnSet;

        public WatchedObject(object value)
        {
            myObject = value;
        }

        /// <summary>
        /// Represents whatever the Watched object is needs to return!
        /// </summary>
        public object Object
        {
            get
            {
                object o = myObject;

                if (OnGet != null)
                {
                    // The args start with the stored value. The last handler to set ValueToReturn
                    // decides the result, and the stored value itself stays unchanged.
                    WatchedObjectGetEventArgs args = new WatchedObjectGetEventArgs(myObject);
                    OnGet(this, args);

                    o = args.ValueToReturn;
                }

                return o;
            }
            set
            {
                if (OnSet != null)
                {
                    // Raised before the assignment, so myObject still holds the old value while
                    // handlers run. Handlers cannot cancel the store, although an exception from a
                    // handler leaves the old value in place.
                    OnSet(this, new WatchedObjectSetEventArgs(myObject, value));
                }

                myObject = value;
            }
        }
    }
}
