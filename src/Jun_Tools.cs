/// <summary>
/// 工具
/// </summary>
public static class Jun_Tools
{
    /// <summary>
    /// 秒数转为时间文本，2段为"mm:ss"，3段为"hh:mm:ss"
    /// </summary>
    public static string TimeString(int seconds, int parts)
    {
        if (parts >= 3)
        {
            // Example: 3725 seconds gives 01:02:05. Hours are not wrapped, so 90000 gives
            // 25:00:00.
            return (seconds / 3600).ToString("00") + ":" + (seconds / 60 % 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        }
        // Any parts below 3 lands here, and minutes are not wrapped: 3725 gives 62:05.
        return (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
    }
}
