/*
 * Checks that, for the bundle id set in Configs, AdjustUtil.PayEvent records exactly one Adjust
 * event with the expected token and the amount as revenue in USD.
 */
using com.adjust.sdk;
using Xunit;

public class AdjustTests
{
    [Fact]
    public void PayEventTracksRevenueInUsd()
    {
        Configs.bundleid = "com.ixletix.bj";
        // trackedEvents is static, so it is cleared first; otherwise events left by other calls
        // would make Assert.Single fail.
        Adjust.trackedEvents.Clear();

        AdjustUtil.PayEvent(4.99);

        AdjustEvent tracked = Assert.Single(Adjust.trackedEvents);
        Assert.Equal("ADJUST_EVENT_TOKEN_1", tracked.eventToken);
        Assert.Equal(4.99, tracked.revenue);
        Assert.Equal("USD", tracked.currency);
    }
}
