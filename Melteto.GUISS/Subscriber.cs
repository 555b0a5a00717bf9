/*
 * Attaches one generic callback to events of any delegate type. For each delegate type it emits a
 * small method that packs the event's arguments into an object array and passes it to OnEvent,
 * which raises EventRaised. Emitted handlers are cached in handlers by delegate type, so repeated
 * subscriptions with the same type reuse one delegate.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Reflection;

namespace Melteto.GUISS
{
    public class Subscriber
    {
        public event GenericEventHandler EventRaised;
        Dictionary<Type, Delegate> handlers = new Dictionary<Type, Delegate>();
        MethodInfo miUniversalReceiver;

        public Subscriber()
        {
            miUniversalReceiver = this.GetType().GetMethod("OnEvent");
        }

        /// <summary>
        /// The event must exist as a public event on the source's runtime type; otherwise GetEvent
        /// returns null and the next call throws.
        /// </summary>
        public void Subscribe(object source, string eventName)
        {
            EventInfo ei = source.GetType().GetEvent(eventName);
            Subscribe(source, ei);
        }

        public void Subscribe(object source, EventInfo newEvent)
        {
            Type delegateType = newEvent.EventHandlerType;
            if (!handlers.ContainsKey(delegateType))
            {
                handlers.Add(delegateType, CreateHandler(delegateType));
            }
            newEvent.AddEventHandler(source, handlers[delegateType]);
        }

        /// <summary>
        /// Returns the source combined with this subscriber's handler; the caller must store the
        /// result, since the source delegate itself is not changed.
        /// </summary>
        public Delegate Subscribe(Delegate source)
        {
            Type delegateType = source.GetType();
            if (!handlers.ContainsKey(delegateType))
            {
                handlers.Add(delegateType, CreateHandler(delegateType));
            }
            return Delegate.Combine(source, handlers[delegateType]);
        }

        public Delegate Subscribe(Type delegateType)
        {
            if (delegateType == null || !delegateType.IsSubclassOf(typeof(Delegate)))
            {
                throw new ArgumentException("The specified delegate type was invalid or null.");
            }

            if (!handlers.ContainsKey(delegateType))
            {
                handlers.Add(delegateType, CreateHandler(delegateType));
            }
            return handlers[delegateType];
        }

        public virtual void OnEvent(object[] args)
        {
            if (EventRaised != null)
            {
                EventRaised(args);
            }
        }

        private Delegate CreateHandler(Type delegateType)
        {
            Type[] ps = GetDelegateParams(delegateType);
            // The first parameter is the Subscriber itself, which CreateDelegate binds as the
            // instance, so the resulting delegate's signature matches delegateType's own
            // parameters.
            DynamicMethod dm = new DynamicMethod("", typeof(void), ps, typeof(Subscriber));

            ILGenerator ilgen = dm.GetILGenerator();
            ilgen.DeclareLocal(typeof(object[]));
            // The array length is the event's parameter count: for EventHandler, ps is
            // [Subscriber, object, EventArgs], which gives a two-element array holding sender and
            // e.
            ilgen.Emit(OpCodes.Ldc_I4, ps.Length - 1);
            ilgen.Emit(OpCodes.Newarr, typeof(object));

            ilgen.Emit(OpCodes.Stloc_0);
            for (int i = 0; i < ps.Length - 1; i++)
            {
                Type t = ps[i + 1];
                ilgen.Emit(OpCodes.Ldloc_0);
                ilgen.Emit(OpCodes.Ldc_I4, i);
                // Loads argument i + 1 because argument 0 is the bound Subscriber.
                ilgen.Emit(OpCodes.Ldarg, i + 1);

                // By-ref parameters are dereferenced so the array holds the value itself, boxed
                // when it is a value type; plain value types are boxed so that Stelem_Ref can
                // store them.
                if (t.IsByRef)
                {
                    if (t.GetElementType().IsValueType)
                    {
                        ilgen.Emit(OpCodes.Ldobj, t.GetElementType());
                        ilgen.Emit(OpCodes.Box, t.GetElementType());
                    }
                    else
                    {
                        ilgen.Emit(OpCodes.Ldind_Ref);
                    }
                }
                else
                {
                    if (t.IsValueType)
                    {
                        ilgen.Emit(OpCodes.Box, t);
                    }
                }
                ilgen.Emit(OpCodes.Stelem_Ref);
            }
            ilgen.Emit(OpCodes.Ldarg_0);
            ilgen.Emit(OpCodes.Ldloc_0);
            // A virtual call, so a subclass that overrides OnEvent receives the packed arguments.
            ilgen.EmitCall(OpCodes.Callvirt, miUniversalReceiver, null);

            ilgen.Emit(OpCodes.Ret);
            return dm.CreateDelegate(delegateType, this);
        }

        private Type[] GetDelegateParams(Type delegateType)
        {
            MethodInfo mi = delegateType.GetMethod("Invoke");
            ParameterInfo[] pis = mi.GetParameters();
            Type[] ret = new Type[pis.Length + 1];
            ret[0] = GetType();
            for (int i = 0; i < pis.Length; i++)
            {
                ret[i + 1] = pis[i].ParameterType;
            }
            return ret;
        }

        public delegate void GenericEventHandler(object[] args);
    }
}
