/*
 * Bundles a success flag, a message text and a typed Result value; all three are plain settable
 * properties with no checks.
 */
namespace IXVAVAN.Client.Entities
{
    public class IXVAVANResult<T>
    {
        bool success;
        string message;
        T result;

        public bool Success
        {
            get { return success; }
            set { success = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public T Result
        {
            get { return result; }
            set { result = value; }
        }
    }
}
