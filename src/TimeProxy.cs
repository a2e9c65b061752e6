/*
 * Converts between DateTime and timestamps in seconds using a fixed tick offset, and estimates
 * server time from client elapsed time.
 */
using System;

public class TimeProxy
{
    public void init()
    {
    }

    public bool isHoliday(DateTime dateTime)
    {
        string date = dateTime.ToString("yyyy/M/d");
        return false;
    }

    public long getTimestamp(DateTime time)
    {
        // Ticks are 100 ns, hence the division by 10,000,000.
        return (time.Ticks - 621356256000000000) / 10000000;
    }

    public DateTime getDateTime(long timestamp)
    {
        return new DateTime(timestamp * 10000000 + 621356256000000000);
    }

    public long getTimestampNow()
    {
        // Server time plus client seconds elapsed since clientTime. For example, serverTime 1000,
        // clientTime 900 and now 950 give 1050.
        return Model.serverTime + (getTimestamp(DateTime.Now) - Model.clientTime);
    }

    public DateTime getNowDateTime()
    {
        return getDateTime(getTimestampNow());
    }

    public long getSpan(long timestamp)
    {
        return timestamp - getTimestampNow();
    }

    public TimeSpan getTimeSpan(long timestamp)
    {
        return getDateTime(timestamp) - getNowDateTime();
    }
}
