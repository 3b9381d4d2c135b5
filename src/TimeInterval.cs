using UnityEngine;

public class TimeInterval{
	private long mStartTime;
	private long mOrgTime;
	
	/// <summary>
	/// StartTime must be called first, because both the interval and total time are measured from
	/// it.
	/// </summary>
	public void StartTime(){
		mStartTime = System.DateTime.Now.ToUniversalTime().Ticks;
		mOrgTime = mStartTime;
	}
	
	public bool IsUpdateTime(int interval_time){
				
		long cur_time = System.DateTime.Now.ToUniversalTime().Ticks;
		
		// interval_time is in milliseconds. Returning true also restarts the interval.
		if( (cur_time - mStartTime)/System.TimeSpan.TicksPerMillisecond >= interval_time){			
			mStartTime = cur_time;
			return true;
		}
		return false;
	}
	
	public void ResetTime(){
		mStartTime = System.DateTime.Now.ToUniversalTime().Ticks;
	}
	
	/// <summary>
	/// Gets the time.
	/// </summary>
	/// <returns>
	/// The time.
	/// </returns>
	public int GetTime(){
		long time = System.DateTime.Now.ToUniversalTime().Ticks - mOrgTime;
		return (int)(time/System.TimeSpan.TicksPerMillisecond);
	}
}
