/*
 * Scrolls the material's main texture leftward by scrollSpeed units per second of game time.
 */
using UnityEngine;

public class ParalaxScrolling : MonoBehaviour {

	public float scrollSpeed;

	void Update () {
		float offset = Time.time * scrollSpeed;
		gameObject.GetComponent<Renderer> ().material.SetTextureOffset ("_MainTex", new Vector2 (-offset, 0f));
	}
}
