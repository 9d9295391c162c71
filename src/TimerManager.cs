/*
 * Turns frame time into whole-second, minute and hour events, plus an event after ten seconds
 * without touches. Time is accumulated unscaled, so the ticks keep running when timeScale pauses
 * the game. The idle count rises on each second event, and any touch resets it. All event lists
 * are cleared when the object is destroyed.
 */
using UnityEngine;

public class TimerManager : Singleton<TimerManager>
{
    private float _time = 0;
    private int _seconds = 0;
    private int _minutes = 0;
    private int _idleTime = 0;

    public CommonDelegate.DelegateVoid_Void OnTimerBySecond;
    public CommonDelegate.DelegateVoid_Void OnTimerByMinute;
    public CommonDelegate.DelegateVoid_Void OnTimerByHour;
    public CommonDelegate.DelegateVoid_Void OnIdle10Seconds;

    void Start()
    {
        OnTimerBySecond += OnIdle;
    }

    protected void OnDestroy()
    {
        OnTimerBySecond = null;
        OnTimerByMinute = null;
        OnTimerByHour = null;
        OnIdle10Seconds = null;
    }
    
    // Update is called once per frame
    void Update()
    {
        UpdateTimer();
        UpdateIdleTime();
    }

    void UpdateTimer()
    {
        // If several seconds pass in one frame, the second event still fires only once, while
        // _seconds advances by the full count.
        _time += Time.unscaledDeltaTime;
        if (_time > 1f)
        {
            // With 2.4 s accumulated, deltaTime is 2 and 0.4 is left over; one second event fires
            // and _seconds gains 2. Exactly 1.0 s fails the strict test and waits for the next
            // frame.
            int deltaTime = Mathf.FloorToInt(_time);
            _time = _time - deltaTime;

            if (null != OnTimerBySecond)
            {
                OnTimerBySecond();
            }

            _seconds += deltaTime;
            // Subtracting 60 instead of zeroing carries the overflow. A jump past 120 seconds
            // still yields only one minute event per call.
            if (_seconds >= 60)
            {
                _seconds -= 60;
                if (null != OnTimerByMinute)
                {
                    OnTimerByMinute();
                }
                _minutes++;
                if (_minutes >= 60)
                {
                    _minutes -= 60;
                    if (null != OnTimerByHour)
                    {
                        OnTimerByHour();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Touches reset the idle counter here, every frame.
    /// </summary>
    void UpdateIdleTime()
    {
        if (Input.touchCount > 0)
        {
            _idleTime = 0;
        }
    }

    void OnIdle()
    {
        _idleTime ++;
        // The count returns to 0 at 10, so the event repeats every ten idle seconds until a touch
        // arrives.
        if (_idleTime == 10)
        {
            _idleTime = 0;
            if (null != OnIdle10Seconds)
            {
                OnIdle10Seconds();
            }
        }
    }
}
