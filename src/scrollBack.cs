/*
 * Scrolls the main texture's y offset by -0.01 per second of game time, updating it every 0.1
 * seconds.
 */
using UnityEngine;

public class scrollBack : MonoBehaviour {
	private float scrollSpeed = -0.01f;
	
	void Start()
	{
		InvokeRepeating ("scrollIt",0.1f,0.1f);
	}
	
	void scrollIt(){
		float offset = Time.time * scrollSpeed;
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, offset));
	}
}
