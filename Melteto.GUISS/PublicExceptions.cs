/*
 * Defines the four exception types the library throws, each with the usual constructors plus a
 * protected constructor that rebuilds it from serialized data. Skin.LoadSkin throws
 * SkinAlreadyLoadedException on a second load. Skin.CreateForm throws NotLinkedException when no
 * FormWindow type matches the FormParent's FormName, and it throws the
 * MissingRequiredControlException that ContainsRequiredControls builds. FormWindow.RegisterControl
 * throws ControlAlreadyRegisteredException when overwrite is false and the name is already
 * registered.
 */
using System;

namespace Melteto.GUISS
{
    [Serializable]
    public class SkinAlreadyLoadedException : System.Exception
    {
        public SkinAlreadyLoadedException() { }
        public SkinAlreadyLoadedException(string message) : base(message) { }
        public SkinAlreadyLoadedException(string message, Exception innerException) : base(message, innerException) { }
        protected SkinAlreadyLoadedException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }

    [Serializable]
    public class NotLinkedException : System.Exception
    {
        public NotLinkedException() { }
        public NotLinkedException(string message) : base(message) { }
        public NotLinkedException(string message, Exception innerException) : base(message, innerException) { }
        protected NotLinkedException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }

    [Serializable]
    public class MissingRequiredControlException : System.Exception
    {
        /// <summary>
        /// Set only by the three-string constructor; ContainsRequiredControls uses the one-string
        /// constructor when the declared type is null, which leaves both properties null.
        /// </summary>
        public string ControlName { get; set; }
        public string ControlType { get; set; }

        public MissingRequiredControlException() { }
        public MissingRequiredControlException(string message) : base(message) { }
        public MissingRequiredControlException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Restores only the state the base Exception serializes; ControlName and ControlType are
        /// not read here.
        /// </summary>
        protected MissingRequiredControlException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
        /// <summary>
        /// Used when the declared control name and type are known, so a handler can read which
        /// entry failed without parsing the message.
        /// </summary>
        public MissingRequiredControlException(string message, string controlName, string controlType)
            : base(message)
        {
            ControlName = controlName;
            ControlType = controlType;
        }
    }

    [Serializable]
    public class ControlAlreadyRegisteredException : System.Exception
    {
        public ControlAlreadyRegisteredException() { }
        public ControlAlreadyRegisteredException(string message) : base(message) { }
        public ControlAlreadyRegisteredException(string message, Exception innerException) : base(message, innerException) { }
        protected ControlAlreadyRegisteredException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
