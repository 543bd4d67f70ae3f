using System;
using System.Collections.Generic;
using System.Reflection;

namespace Velneto.RISr2.Lib.util
{
    /// <summary>
    /// Subscribes and unsubscribes handlers by event name. A handler is subscribed at most once to
    /// the same event of the same source, and every registration is remembered so that a
    /// subscriber can drop all of its handlers at once. A source that is a <see cref="Type"/>
    /// stands for that type's static event.
    /// </summary>
    public static class EventHelper
    {
        private class Registration
        {
            public object Source;
            public EventInfo Event;
            public Delegate Handler;
        }

        private static readonly object msLock = new object();
        private static readonly List<Registration> msRegistrations = new List<Registration>();

        /// <summary>
        /// Subscribes the handler to the named event of the source (an object, or a type for a
        /// static event); a repeated registration of the same handler replaces the earlier one.
        /// </summary>
        public static void RegisterEvent(object source, string eventName, Delegate handler)
        {
            EventInfo info = FindEvent(source, eventName);
            lock (msLock)
            {
                Remove(source, info, handler);
                info.AddEventHandler(source is Type ? null : source, handler);
                msRegistrations.Add(new Registration { Source = source, Event = info, Handler = handler });
            }
        }

        /// <summary>
        /// Unsubscribes the handler from the named event of the source.
        /// </summary>
        public static void UnRegisterEvent(object source, string eventName, Delegate handler)
        {
            EventInfo info = FindEvent(source, eventName);
            lock (msLock)
            {
                Remove(source, info, handler);
            }
        }

        /// <summary>
        /// Unsubscribes every handler of the subscriber that was registered to an event of the
        /// given name.
        /// </summary>
        public static void UnRegisterEvent(string eventName, object subscriber)
        {
            lock (msLock)
            {
                foreach (Registration registration in msRegistrations.FindAll(r => r.Handler.Target == subscriber && r.Event.Name == eventName))
                {
                    Remove(registration.Source, registration.Event, registration.Handler);
                }
            }
        }

        /// <summary>
        /// Unsubscribes every handler of the subscriber registered through this helper.
        /// </summary>
        public static void UnRegisterAllEvents(object subscriber)
        {
            lock (msLock)
            {
                foreach (Registration registration in msRegistrations.FindAll(r => r.Handler.Target == subscriber))
                {
                    Remove(registration.Source, registration.Event, registration.Handler);
                }
            }
        }

        private static void Remove(object source, EventInfo info, Delegate handler)
        {
            info.RemoveEventHandler(source is Type ? null : source, handler);
            msRegistrations.RemoveAll(r => r.Source == source && r.Event.Name == info.Name && r.Handler.Equals(handler));
        }

        private static EventInfo FindEvent(object source, string eventName)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }
            Type type = source as Type;
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | (type == null ? BindingFlags.Instance : BindingFlags.Static);
            for (Type t = type ?? source.GetType(); t != null; t = t.BaseType)
            {
                EventInfo info = t.GetEvent(eventName, flags);
                if (info != null)
                {
                    return info;
                }
            }
            throw new ArgumentException("No event " + eventName + " on " + (type ?? source.GetType()).FullName, "eventName");
        }
    }
}
