/// <summary>
/// Maps each listed torbera.logging.Level to a lower-case name, for example WARNING to "warning"
/// and FINEST to "finest". NO_LEVEL and any value not listed both give an empty string. The method
/// is static and keeps no state.
/// </summary>
internal class LogLevelFormatter
{

    public static string GetLevelName(global::torbera.logging.Level level)
    {
        global::torbera.logging.Level value = level;
        switch (value)
        {
            case global::torbera.logging.Level.SEVERE:
                return "severe";
            case global::torbera.logging.Level.WARNING:
                return "warning";
            case global::torbera.logging.Level.INFO:
                return "info";
            case global::torbera.logging.Level.CONFIG:
                return "config";
            case global::torbera.logging.Level.FINE:
                return "fine";
            case global::torbera.logging.Level.FINER:
                return "finer";
            case global::torbera.logging.Level.FINEST:
                return "finest";
            case global::torbera.logging.Level.NO_LEVEL:
                return "";
            default:
                return "";
        }
    }
}
