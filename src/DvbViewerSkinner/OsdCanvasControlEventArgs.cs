using System;

namespace DvbViewerSkinner
{
    /// <summary>
    /// Names the OSD control that an OsdCanvas event is about.
    /// </summary>
    public class OsdCanvasControlEventArgs : EventArgs
    {
        private OsdControl control;

        public OsdCanvasControlEventArgs(OsdControl control)
        {
            this.control = control;
        }

        /// <summary>
        /// The OSD control, or null.
        /// </summary>
        public OsdControl Control
        {
            get { return control; }
        }
    }
}
