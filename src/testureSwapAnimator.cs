using UnityEngine;

/// <summary>
/// Cycles frames at framesPerSecond from game time, so every instance shows the same frame at once.
/// </summary>
public class testureSwapAnimator : MonoBehaviour {

	public Texture2D[] frames;
	public float framesPerSecond = 3.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		int frameIndex = (int) (Time.time * framesPerSecond);
		// The modulo wraps the index; an empty frames array throws here.
		frameIndex = frameIndex % frames.Length;
		renderer.material.mainTexture = frames[frameIndex];
	}
}
