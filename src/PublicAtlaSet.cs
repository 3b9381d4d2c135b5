/*
 * On Start, points every non-null sprite in the list at the atlas loaded from Resources at
 * AfMenu/AfMenu.
 */
using System.Collections.Generic;
using UnityEngine;

public class PublicAtlaSet : MonoBehaviour {

	public List<UISprite> sprites= new List<UISprite>();

	void Start () {
		for(int i = 0; i < sprites.Count; i++) {
			UISprite sprite = sprites[i];
			if(sprite != null) {
				sprite.atlas = Resources.Load("AfMenu/AfMenu", typeof(UIAtlas)) as UIAtlas;
			}
		}
	}
}
