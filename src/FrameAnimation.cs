/*
 * Plays a texture flipbook through the immediate-mode GUI, scaled from a 1280x800 design layout to
 * the screen, and freezes on the sixth texture once playback first reaches it, so frames needs at
 * least six entries.
 */
using System;
using UnityEngine;

[Serializable]
public class FrameAnimation : MonoBehaviour
{
	public float native_width=1280;

	public float native_height=800;

	public bool fix_height_width;

	public float height;

	public float width;

	public Texture2D[] frames;

	public float framesPerSecond=10f;

	public float x;

	public float y;

	private bool stopped;

	public void OnGUI()
	{
		GUI.matrix=Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/native_width, Screen.height/native_height, 1f));
		// The index comes from total game time, not from when this component started: at 10 frames
		// per second and Time.time 0.34, frame is 3.
		int frame=(int)(Time.time*framesPerSecond);
		frame%=frames.Length;
		// Once stopped is set, nothing clears it, so the animation plays through only once for the
		// life of this component.
		if(frame>=5)
		{
			stopped=true;
		}
		if(!stopped)
		{
			if(fix_height_width)
			{
				GUI.DrawTexture(new Rect(x, y, width, height), frames[frame]);
			}
			else
			{
				GUI.DrawTexture(new Rect(x, y, 1280f, 800f), frames[frame]);
			}
		}
		else
		{
			GUI.DrawTexture(fix_height_width ? new Rect(x, y, width, height) : new Rect(x, y, 1280f, 800f), frames[5]);
		}
	}
}
