/*
 * Event data carrying a single numeric error code, fixed at construction.
 */
using System;

namespace IXVAVAN.Client
{
    public class ErrorEventArgs : EventArgs 
    {
        public readonly long ErrNum;

        public ErrorEventArgs(long Err)
        {
            ErrNum = Err;
        }
    }
}
