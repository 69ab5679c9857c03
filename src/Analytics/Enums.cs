/*
 * Value sets for analytics event outcomes, logging verbosity and user gender; each starts at zero
 * in declaration order.
 */
namespace Analytics
{
    public enum EventRecordStatus
    {
        Failed,
        Recorded,
        UniqueCountExceeded,
        ParamsCountExceeded,
        LogCountExceeded,
        LoggingDelayed
    }

    public enum LogLevel
    {
        None,
        CriticalOnly,
        Debug,
        All
    }

    public enum UserGender
    {
        None,
        Male,
        Female
    }
}
