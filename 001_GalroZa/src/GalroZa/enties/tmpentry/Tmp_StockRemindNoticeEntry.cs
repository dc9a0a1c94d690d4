/*
 * Carries a stock's title, code, remind time and description, all as plain strings.
 */
namespace GalroZa.enties.tmpentry
{
    public class Tmp_StockRemindNoticeEntry
    {
        public string StockTitle { get; set; }
        public string StockCode { get; set; }
        public string RemindAt { get; set; }
        public string RemindDesc { get; set; }
    }
}
