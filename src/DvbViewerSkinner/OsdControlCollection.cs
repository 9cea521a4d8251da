/*
 * Keeps a list of OsdControl items in which each added control is subscribed to the owner's
 * PropertyChanged handler, and to the PaintRequested handler when one was given, and is
 * unsubscribed again when removed or cleared. After each insert, removal, clear or bulk reset, the
 * owner's itemNotify callback runs once. Replacing an item by index throws, so subscriptions
 * change only along these paths.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace DvbViewerSkinner
{
    public class OsdControlCollection : Collection<OsdControl>
    {
        public delegate void VoidDelegate();

        private VoidDelegate itemNotify;
        private PropertyChangedEventHandler propHandler;
        private EventHandler paintReqHandler;

        /// <summary>
        /// base(list) wraps the given list without copying, so changes made here show up in the
        /// caller's list; itemNotify must not be null, since every change invokes it.
        /// </summary>
        public OsdControlCollection(IList<OsdControl> list, VoidDelegate itemNotify, PropertyChangedEventHandler propHandler)
            : base(list)
        {
            this.itemNotify = itemNotify;
            this.propHandler = propHandler;
        }

        public OsdControlCollection(IList<OsdControl> list, VoidDelegate itemNotify, PropertyChangedEventHandler propHandler, EventHandler paintReqHandler)
            : base(list)
        {
            this.itemNotify = itemNotify;
            this.propHandler = propHandler;
            this.paintReqHandler = paintReqHandler;
        }

        protected override void InsertItem(int index, OsdControl item)
        {
            // Adding the same control twice subscribes its handlers twice, and removing one of
            // those entries detaches only one subscription.
            item.PropertyChanged += propHandler;
            if (paintReqHandler != null)
            {
                item.PaintRequested += paintReqHandler;
            }
            base.InsertItem(index, item);
            itemNotify();
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
            itemNotify();
        }

        protected override void ClearItems()
        {
            foreach (OsdControl control in this)
            {
                Detach(control);
            }
            base.ClearItems();
            itemNotify();
        }

        private void Detach(OsdControl control)
        {
            control.PropertyChanged -= propHandler;
            if (paintReqHandler != null)
            {
                control.PaintRequested -= paintReqHandler;
            }
        }

        public void ResetItems(IEnumerable<OsdControl> controls)
        {
            // The previous controls are detached first, as in ClearItems.
            foreach (OsdControl control in this)
            {
                Detach(control);
            }
            base.ClearItems();
            int i = 0;
            foreach (OsdControl control in controls)
            {
                control.PropertyChanged += propHandler;
                if (paintReqHandler != null)
                {
                    control.PaintRequested += paintReqHandler;
                }
                // Calls base.InsertItem directly, so itemNotify runs once after the whole batch
                // instead of once per control.
                base.InsertItem(i++, control);
            }
            itemNotify();
        }

        protected override void SetItem(int index, OsdControl item)
        {
            throw new NotSupportedException("This collection class cannot set individual items.");
        }
    }
}
