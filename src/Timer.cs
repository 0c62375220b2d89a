using UnityEngine;

public class Timer {
	public delegate void TimeDelegate();
	private float remainingTime;
	private float timeToTime = 0.0f;
	private float nextTime = 0.0f;
	
	private TimeDelegate timeIsUp; // Event support (the method to call when time is up)
	private bool active = true;
	private MonoBehaviour mono = null;
	private bool autoOff = true;

	private bool realTime = false;

	public event TimeDelegate TimeIsUpEvent
	{
		add    {        lock(this)        {	timeIsUp = (TimeDelegate)System.Delegate.Combine(timeIsUp, value);	}    }
		remove {        lock(this) {    timeIsUp = (TimeDelegate)System.Delegate.Remove(timeIsUp, value);    	}    }
	}
	
	public float RemainingTime 
	{
		get {   return remainingTime;   }	// only reading, not writing. For that, use LoadRemainingTime()
	}
	
	public void LoadRemainingTime(float time)
	{
		if (RealTime) 
		{
			nextTime = UnityEngine.Time.realtimeSinceStartup + time;
			remainingTime = time;
		}
		else
		{
			remainingTime = time;
		}
	}
	
	public float Time 
	{
		get {   return timeToTime;  	}
		set 
		{
			timeToTime = value;
			ResetTime();
		}
	}
	
	public bool Active 
	{
		get {   return active;  }
		set 
		{
			bool wasActive = active;
			active = value;
			if (active && !wasActive)
			{
				// Reactivation restarts the real-time countdown from a full interval.
				nextTime = UnityEngine.Time.realtimeSinceStartup + timeToTime;
			}

			if (UpdatingMono != null)
			{
				UpdatingMono.enabled = active;
			}
		}
	}
	
	/// The MonoBehaviour that updates this timer; it is enabled and disabled together with the timer.

	public MonoBehaviour UpdatingMono 
	{
		get {   return mono;    }
		set 
		{
			mono = value;
			if (mono != null)
			{
				mono.enabled = (this.Active);	//set it to whatever I am right now
			}
		}
	}
	
	public bool AutoOff 
	{
		get {   return autoOff; }
		set {   autoOff = value;    }
	}
	
	
	public bool RealTime
	{
		get {   return realTime;    }
		set 
		{
			if (value && !realTime)
			{
				// Switching to real time keeps the time left: the deadline counts from now.
				nextTime = UnityEngine.Time.realtimeSinceStartup + remainingTime;
			}
			realTime = value;
		}
	}
	
	/// Update the Timer! tpf should be the Time.deltaTime.
	public void Update (float tpf) {
		if (!Active) return;
		
		if (RealTime)
		{
			remainingTime = nextTime - UnityEngine.Time.realtimeSinceStartup;
		}
		else
		{
			remainingTime -= tpf;
		}
		
		// Time finished
		if (remainingTime <= 0) 
		{
			if (RealTime)
			{
				// Rolls the deadline forward by one interval instead of resetting from now, so a
				// late frame does not make the repeat drift. With an interval of 2 and an
				// overshoot of 0.1, the next fire comes 1.9 later.
				nextTime += timeToTime;
				remainingTime += timeToTime;
			}
			else
			{
				remainingTime += timeToTime;
			}

			if (AutoOff) {
				// Runs before the event, so a handler can set Active back to true and make the
				// timer repeat.
				Active = false;
				
			}
			
			if (timeIsUp != null) { 
				timeIsUp(); 
			}
		}
	}

	public void ResetTime()
	{
		if (RealTime)
		{
			nextTime = UnityEngine.Time.realtimeSinceStartup + timeToTime;
			remainingTime = timeToTime;
		}
		else
		{
			remainingTime = timeToTime;
		}
	}

	/// Changes the interval to newTime; the remaining time is scaled along with it.
	public void RemapTime(float newTime)
	{
		if (RealTime)
		{
			// Recovers the start of the current interval so the new length counts from that point.
			float nextTimeRes = nextTime - timeToTime;
			timeToTime = newTime;
			nextTime = nextTimeRes + timeToTime;
			// If the shorter interval has already passed, it steps forward whole intervals. A zero
			// interval would never move forward, so it is excluded.
			while (timeToTime > 0 && nextTime <= UnityEngine.Time.realtimeSinceStartup)
			{
				nextTime += timeToTime;
			}
			
			remainingTime = nextTime - UnityEngine.Time.realtimeSinceStartup;
		}
		else
		{
			float divisor;
			if (Time != 0)	// if division by 0...
			{
				divisor = Time;
			}
			else 
			{
				divisor = 1;
				Debug.LogWarning("Beware: Time was ZERO!");	// you don't want to do this.
			}
			// Keeps the same fraction left. With 3 of 4 remaining and a new interval of 8, 6
			// remain.
			remainingTime = remainingTime * (newTime / divisor);
			timeToTime = newTime;
		}
	}
}
