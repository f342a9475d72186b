/*
 * Stopwatch on level time that leaves out paused spans and can fire a periodic tick. Elapsed time
 * is now minus start minus paused time, and Toggle compares it with its last tick to report when
 * timeDelay seconds have passed.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    #region Private variables

    //-1 is a special value that acts as a flag
    private double start = -1;
    private double startTime = -1;
    private double seconds = -1;
    public bool isStarted =false;
    public bool isPaused=false;
    private double start_paused_seconds = -1;
    private double paused_seconds = -1;

    private float timeDelay = 0;
    #endregion // Private variables

    public void reset ()
    {
        isStarted=false;
        start_paused_seconds = 0;
        paused_seconds=0;
        isPaused = false;
        start = Time.timeSinceLevelLoad;
        startTime = 0;
    }

    public void Stop ()
    {
        reset ();
        isPaused = false;
        isStarted=false;
    }

    public void StartTimer ()
    {
        if (isStarted) {
            return;
        }

        reset ();
        startTime=0;
        start = Time.timeSinceLevelLoad;
        isStarted=true;
        isPaused = false;
    }

    public void pause ()
    {
        start_paused_seconds=Time.timeSinceLevelLoad;
        isPaused = true;
    }
    
    public void resume ()
    {
        isPaused = false;
        // Start at 10, pause at 15 and resume at 18 add 3 to paused_seconds, so at 20 the elapsed
        // time is 7.
        paused_seconds+= Time.timeSinceLevelLoad-start_paused_seconds;
    }
    
    public void SetTimeDuration (float t)
    {
        timeDelay = t;
    }

    public void Increment (float t)
    {
        // Moving start later shortens elapsed time. If it lands past now, reset stops the timer.
        start += t;
        
        if (start > Time.timeSinceLevelLoad) {
            reset ();
        }
    }
    
    public void Decrement (float t)
    {
        start -= t;
        
        if (start < 0) {
            reset ();
        }
    }
    
    public int GetElapsedTime ()
    {
        if (!isPaused && isStarted) {
            seconds = Time.timeSinceLevelLoad - start-paused_seconds;
            return (int)seconds;
        } else {
            // While paused or stopped, this returns the last computed value, which is -1 before
            // any computation.
            return (int)seconds;
        }
    }

    public float GetElapsedSeconds ()
    {
        if (!isPaused && isStarted) {
            seconds = Time.timeSinceLevelLoad - start-paused_seconds;
            return (float)seconds;
        } else {
            return (float)seconds;
        }
    }

    
    public bool Toggle ()
    {
        if (!isPaused && isStarted) {
            seconds = Time.timeSinceLevelLoad - start-paused_seconds;
            
            // With delay 2, last tick 4 and elapsed 7, the gap of 3 returns true, and the next
            // tick needs 9.
            if (seconds - startTime >= timeDelay) {
                startTime = seconds;
                return true;
            }
            return false;
        } else {
            return false;
        }
    }
}
