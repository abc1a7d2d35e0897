/*
 * Event data without fields; only its type carries meaning.
 */
using System;

namespace IXVAVAN.Client 
{
    public class PlayFileEventArgs : EventArgs 
    {
        public PlayFileEventArgs() {}
    }
}
