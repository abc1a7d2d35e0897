/*
 * Event data without fields; the event type alone is the message.
 */
using System;

namespace IXVAVAN.Client 
{
    public class PauseFileEventArgs : EventArgs
    {
        public PauseFileEventArgs() {}
    }
}
