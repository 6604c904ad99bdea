/*
 * Carries event data for a USB change: its kind and a set of resource strings, which only this
 * class or a subclass can replace after construction.
 */
using System;

namespace CommonControls
{
    class USBPlugEventArgs : EventArgs
    {
        public enum UsbEventType
        {
            Add = 0,
            Remove = 1,
            Both = 2,
            /// <summary>
            /// The aliases share values: Attach, Plug and Plugged equal Add (0), and Removed equals
            /// Remove (1), so comparisons cannot tell them apart.
            /// </summary>
            Attach = Add,
            Plug = Add,
            Plugged = Add,
            Removed = Remove
        }
        public UsbEventType EventType { get; set; }

        public string[] Resources { get; protected set; }

        public USBPlugEventArgs(string[] resources, UsbEventType eventType)
        {
            Resources = resources;
            EventType = eventType;
        }

    }
}
