/*
 * Cycles the paralysis sprite through frames 1 to 9 of one loaded animation, advancing one frame
 * per 0.08 seconds of unscaled time. Ticks that pass while the animation or its sprite collection
 * is missing are used up without changing the frame.
 */
using UnityEngine;
using InterSource;

public class DisplayParalysis : MonoBehaviour 
{
	public NetLoaderAnimation	mLoader;
	public tk2dSprite			mParalysisEffect;
	DisplayAnim					ParalysisAnim = null;
	float						mGap = 0.08f;
	int							ParalysisFrame = 1;
	float						Sp_time;
	float						mTick;
		
	void Start() 
	{
		mLoader = DisplayMap.mAnimLoader;
		Init();
	}
	
	void Init()
	{
		ParalysisAnim = null;
		ParalysisAnim = mLoader.LoadAnim("m/0/0", false, false);
	}
	
	void Update () 
	{
		// Dividing by timeScale turns scaled delta back into real time, and the guard skips
		// accumulation while paused so there is no division by zero.
		if (Time.timeScale > 0f)
			Sp_time += Time.deltaTime / Time.timeScale;
		while (mTick < Sp_time) 
		{		
			if (ParalysisAnim != null) 
			{
				tk2dSpriteCollectionData c = ParalysisAnim.GetGameObject();
				if (c != null)
				{	
					mParalysisEffect.SetSprite(c, ParalysisFrame);
					ParalysisFrame ++;
					
					if(ParalysisFrame > 9)
						ParalysisFrame = 1;	
				}	
				c = null;		
			}
			
			mTick += mGap;
		}		
	}
}
