/*
 * Event data with no fields; raising it carries the whole signal.
 */
using System;

namespace IXVAVAN.Client 
{
    public class CloseFileEventArgs : EventArgs 
    {
        public CloseFileEventArgs() {}
    }
}
