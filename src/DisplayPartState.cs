/*
 * Holds a player reference, an effects array and a matrix. DestroyTheEnd clears both references,
 * and Render does nothing.
 */
using InterSource;
using UnityEngine;


public class DisplayPartState : MonoBehaviour
{
	public      object[]            mEffects;
	public      DisplayObjectPlayer mPlayer;
	public      Matrix4x4           mMat = new Matrix4x4();
	
	public DisplayPartState(DisplayObjectPlayer avatar)
	{
		mPlayer		= avatar;
	}	

	public void DestroyTheEnd()
	{
		mPlayer = null;
		mEffects = null;
	}

	public void Render(Texture2D dest, int sx, int sy)
	{

	}
}
