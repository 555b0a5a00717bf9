/*
 * Pairs a control name and an event name with the handler that Skin.CreateForm attaches; a null
 * ControlName means the event belongs to the window itself.
 */
using System;

namespace Melteto.GUISS
{
    public class SubscribedEvent
    {
        public string ControlName { get; set; }

        public string EventName { get; set; }

        public Subscriber.GenericEventHandler EventHandler { get; set; }


        public SubscribedEvent(string controlName, string eventName, Subscriber.GenericEventHandler genericEvent)
        {
            this.ControlName = controlName;
            this.EventName = eventName;
            this.EventHandler = genericEvent;
        }
    }
}
