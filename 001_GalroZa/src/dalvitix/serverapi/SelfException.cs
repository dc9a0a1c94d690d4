/*
 * Exception for failed server calls. It keeps the code and message separately and joins them as
 * "code-msg" for Message.
 */
using System;

namespace dalvitix.serverapi
{
    public class SelfException : ApplicationException
    {
        public SelfException(int code, string msg) : base(string.Format("{0}-{1}", code, msg))
        {
            this.code = code;
            this.msg = msg;
        }

        public int code;
        public string msg;
    }
}
