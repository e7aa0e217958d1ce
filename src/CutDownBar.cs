/// <summary>
/// A countdown shown as a bar (the boss timer, the buff timers); Stop ends it without OnTimeEnd.
/// </summary>
public class CutDownBar : CutDown
{
    public void Stop()
    {
        isStop = true;
    }
}
