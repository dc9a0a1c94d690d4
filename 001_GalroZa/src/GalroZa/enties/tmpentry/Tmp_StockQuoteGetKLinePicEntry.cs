/*
 * Holds two image URLs, one for the tick line and one for the day line.
 */
namespace GalroZa.enties.tmpentry
{
    public class Tmp_StockQuoteGetKLinePicEntry
    {
        public string ImgTickLineUrl;
        public string ImgDayLineUrl;
    }
}
