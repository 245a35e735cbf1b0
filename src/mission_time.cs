/// <summary>
/// The mission's countdown, set when a mission starts.
/// </summary>
public static class mission_time
{
    public static int mission_timer_count;
}
