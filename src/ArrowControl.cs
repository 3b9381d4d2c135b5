/*
 * Shows only the arrow at a chosen index, or hides every arrow.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArrowControl : MonoBehaviour
{
	public	List<GameObject>	arrows;

	/// <summary>
	/// An out-of-range index hides every arrow; activeSelf checks skip redundant SetActive calls.
	/// </summary>
	private void ShowArrow(int index){
		for (int i = 0; i < arrows.Count; i++){
			if (i == index){
				if (arrows[i].activeSelf == false){
					arrows[i].SetActive(true);
				}
			}else{
				if (arrows[i].activeSelf){
					arrows[i].SetActive(false);
				}
			}
		}
	}
	
	private void HideAll(){
		foreach (GameObject go in arrows)
		{
			go.SetActive(false);
		}
	}
}
