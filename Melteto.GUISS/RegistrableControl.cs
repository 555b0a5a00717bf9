/*
 * Holds one node of a control tree: a name, the object it stands for (a Windows Forms control when
 * HelperFunctions builds it) and its child nodes, which FormWindow's lookups search depth-first by
 * name.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Melteto.GUISS
{
    public class RegistrableControl
    {
        private string myName;
        private List<RegistrableControl> myChildControls = new List<RegistrableControl>();
        private object myControlObject;

        public RegistrableControl() { }
        public RegistrableControl(string name, List<RegistrableControl> childControls, object controlObject)
        {
            this.myName = name;
            // A null list keeps the default empty one, so ChildControls is never null; a non-null
            // list is stored by reference, not copied.
            if (childControls != null)
            {
                this.myChildControls = childControls;
            }
            this.myControlObject = controlObject;
        }

        public string Name
        {
            get
            {
                return this.myName;
            }
            set
            {
                this.myName = value;
            }
        }

        public List<RegistrableControl> ChildControls
        {
            get
            {
                return this.myChildControls;
            }
        }

        public object ControlObject
        {
            get
            {
                return this.myControlObject;
            }
            set
            {
                this.myControlObject = value;
            }
        }
    }
}
