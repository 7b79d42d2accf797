using UnityEngine;

/// <summary>
/// The race's progress bar: ShowProgressBar draws it filled to barDisplay, 0 to 1.
/// </summary>
public class ProgressBar1 : MonoBehaviour
{
	public float barDisplay;
	public Vector2 pos = new Vector2 (20, 80);
	public Vector2 size = new Vector2 (300, 20);
	public Texture2D emptyTex;
	public Texture2D fullTex;

	public void ShowProgressBar ()
	{
		GUI.DrawTexture (new Rect (pos.x, pos.y, size.x, size.y), emptyTex);
		GUI.DrawTexture (new Rect (pos.x, pos.y, size.x * barDisplay, size.y), fullTex);
	}
}
