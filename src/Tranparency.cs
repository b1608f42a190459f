/*
 * Each frame, sets this object's material alpha to 0.5, keeping its color.
 */
using UnityEngine;

public class Tranparency : MonoBehaviour {

	public void Start () {

	}

	public void Update () {
		float alpha = .5f;//alpha
		// Color is a struct, so the copy is written back below.
		Color color = gameObject.renderer.material.color;          
		color.a = alpha;         
		gameObject.renderer.material.color = color;
	}
}
