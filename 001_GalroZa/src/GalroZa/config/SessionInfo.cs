/*
 * A plain session record: an integer Uid, a Token string, and three more public fields.
 */
using Newtonsoft.Json;

namespace GalroZa.config
{
    public class SessionInfo
    {
        public int Uid;
        public string Token;
        public long L;//当前时间戳
        public string S;
        public string D;
    }
}
