/*
 * Outer reply body: errCode 0 means success and data holds the payload, otherwise errMsg describes
 * the error.
 */
namespace dalvitix.serverapi
{
    public class ErrInfo
    {
        public int errCode;
        public string errMsg;
        public object data;
    }
}
