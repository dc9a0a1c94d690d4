/*
 * Holds the accepted text and count tip, with no change notifications, so the window sets the tip
 * box itself.
 */
namespace GalroZa.UserDialog
{
    public class InputWindowContextData
    {
        private string content;
        private string storeTip;

        public string Content { get { return content; } set { content = value; } }
        public string Tip { get { return storeTip; } set { storeTip = value; } }
    }
}
