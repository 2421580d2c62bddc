/*
 * Measures elapsed Time.time with pause and resume, and while paused the reading stays frozen at
 * paused_at. A new Timer starts running from 0, because Reset stores 0 and then unpauses.
 */
using UnityEngine;

[System.Serializable]
public class Timer
{
	private float start;
	
	
	private bool paused;
	
	private float paused_at;

	public Timer()
	{
		paused = true;
		Reset();
	}
	
	public virtual float ReadTime()
	{
		return ((!(paused)) ? Time.time - start : paused_at);
	}
	
	public virtual void SetTime(float i_Time)
	{
		if((paused))
		{
			paused_at = i_Time;
		}
		else
		{
			start = Time.time - i_Time;
		}
	}
	
	public virtual void Pause()
	{
		if((paused))
			return;
		// The time is read before the flag flips, because ReadTime chooses its source by paused.
		paused_at = ReadTime();
		paused = true;
	}
	
	public virtual void Start()
	{
		if(!(paused))
			return;
		paused = false;
		SetTime(paused_at);
	}

	public virtual void Reset()
	{
		SetTime(0);
		Start();
	}
}
