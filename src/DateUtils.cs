/*
 * Tracks how far the server clock runs from the local UTC clock and adds that offset to the local
 * Unix-epoch millisecond time.
 */
using System;

public class DateUtils
{

    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0, new System.Globalization.GregorianCalendar(), DateTimeKind.Utc);
    private static long DELTA_TIME = 0;
    public static void SetDeltaTime(long serverCurrentTime)
    {
        long clientTime = ((DateTime.UtcNow.Ticks - Epoch.Ticks) / TimeSpan.TicksPerMillisecond);
        // Example: server 5000 with local 4800 stores 200, so CurrentTime then runs 200 ms ahead
        // of local time.
        DELTA_TIME = serverCurrentTime - clientTime;
    }

    public static long CurrentTime
    {
        get
        {
            long clientTime = ((DateTime.UtcNow.Ticks - Epoch.Ticks) / TimeSpan.TicksPerMillisecond);
            return clientTime + DELTA_TIME;
        }
    }


}
