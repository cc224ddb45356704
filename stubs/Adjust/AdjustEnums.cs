// Stand-in for the Adjust SDK's enums AdjustLogLevel and AdjustEnvironment (Lua reads and writes them as integers).
namespace com.adjust.sdk
{
    public enum AdjustLogLevel { Verbose, Debug, Info, Warn, Error, Assert, Suppress }

    public enum AdjustEnvironment { Sandbox, Production }
}
