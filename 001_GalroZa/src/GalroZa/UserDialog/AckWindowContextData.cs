/*
 * Plain holder for the dialog's title and message, set as the confirmation window's DataContext.
 */
namespace GalroZa.UserDialog
{
    public class AckWindowContextData
    {
        private string title;
        private string content;

        public string Title { get { return title; } set { title = value; } }
        public string Content { get { return content; } set { content = value; } }
    }
}
