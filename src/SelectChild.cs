/*
 * Sends Select to the given direct child and UnSelect to every other direct child; deeper
 * descendants are not reached.
 */
using UnityEngine;

public class SelectChild : MonoBehaviour
{

	/// <summary>
	/// Select the specified go.
	/// </summary>
	public void Select(GameObject go)
	{
		foreach(Transform child in transform)
		{
			if(child.gameObject == go)
			{
				child.gameObject.SendMessage("Select");
			}
			else
			{
				child.gameObject.SendMessage("UnSelect");
			}
		}
	}

	
}
