// Stand-in for the Adjust SDK's AdjustEvent: an event token with the revenue and currency set on it.
namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        public readonly string eventToken;
        public double revenue;
        public string currency;

        public AdjustEvent(string eventToken) { this.eventToken = eventToken; }

        public void setRevenue(double amount, string currency)
        {
            revenue = amount;
            this.currency = currency;
        }
    }
}
