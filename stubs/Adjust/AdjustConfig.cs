// Stand-in for the Adjust SDK's AdjustConfig: only handed to Adjust.start, which records it.
namespace com.adjust.sdk
{
    public class AdjustConfig { }
}
