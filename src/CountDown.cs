/// <summary>
/// Formats a count of seconds as hh:mm:ss for the countdown labels.
/// </summary>
public class CountDown
{
    private static CountDown mInstance = null;

    public static CountDown Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new CountDown();
            }
            return mInstance;
        }
    }

    public string GetCountDownTime(int time)
    {
        if (time < 0)
        {
            time = 0;
        }
        int hours = time / 3600;
        int mins = (time % 3600) / 60;
        int seconds = time % 60;
        return hours.ToString("00") + ":" + mins.ToString("00") + ":" + seconds.ToString("00");
    }
}
