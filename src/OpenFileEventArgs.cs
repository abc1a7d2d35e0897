/*
 * Event data carrying one file name, stored read-only at construction.
 */
using System;

namespace IXVAVAN.Client
{
    public class OpenFileEventArgs : EventArgs 
    {
        public readonly string FileName;

        public OpenFileEventArgs(string filename)
        {
            FileName = filename;
        }
    }
}
