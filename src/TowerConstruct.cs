/*
 * LightUp tints each direct child yellow through its material's _Color; the other methods are
 * empty or only print.
 */
using UnityEngine;

public class TowerConstruct : MonoBehaviour {
	public TowerConstruct () {
	}

	void Start () {

	}
	
	void Update () {
	
	}
	public void LightUp () {
		foreach (Transform child in transform) {
			child.gameObject.renderer.material.SetColor ("_Color", Color.yellow);
		}
	}
	void Print (GameObject s) {
		print (s);
	}
}
