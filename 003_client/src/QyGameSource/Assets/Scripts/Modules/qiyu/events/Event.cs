/*
 * Base event types: Event supports copying through Clone, and BaseEvent adds a single payload
 * object exposed through the data property.
 */
using System;
using UnityEngine;

namespace game.events
{
    public class Event : ICloneable
    {
        public object Clone()
        {
            // MemberwiseClone copies fields shallowly, so a clone of a BaseEvent shares the same
            // payload object.
            return MemberwiseClone();
        }

        public Event()
        {
           
        }
    }

    public class BaseEvent : Event
    {
        protected object _data;

        /// <summary>
        /// Only v is stored; the values of type, bubbles and cancelable are accepted but not kept.
        /// </summary>
        public BaseEvent(string type, object v = null, bool bubbles = false, bool cancelable = false)
        {
            this._data = v;
           
        }

        public object data
        {
            set
            {
                _data = value;
            }
            get
            {
                return _data;
            }
        }
       
    }
}
