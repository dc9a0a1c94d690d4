/*
 * Holds a title together with its page URL as a plain data pair.
 */
namespace GalroZa.enties.tmpentry
{
    public class Tmp_StockQuoteIndexEntry
    {
        public string Title;
        public string PageUrl;
    }
}
