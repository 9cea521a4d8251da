using System;

namespace Unclassified.Automation
{
    /// <summary>
    /// Exception to throw when a window could not be found.
    /// </summary>
    public class WindowNotFoundException : Exception
    {
        /// <summary>
        /// This field keeps a copy of the message; Message itself comes from the base constructor.
        /// </summary>
        private string message = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="message"></param>
        public WindowNotFoundException(string message)
            : base(message)
        {
            this.message = message;
        }
    }
}
