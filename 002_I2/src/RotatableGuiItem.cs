/*
 * Draws a texture of the set size centred on the object's local x and y position, rotated by angle
 * degrees about its centre. GUI.matrix is restored afterwards so later GUI drawing is not rotated.
 */
using UnityEngine;

[ExecuteInEditMode]  //this allows rotation in editor, but doesn't effect build
public class RotatableGuiItem : MonoBehaviour 
{
	public Texture2D texture;
	public Vector2 size = new Vector2 (128,128);
	public float angle;
	private Rect rect;
	private Vector2 pos = new Vector2 (0,0);
	private Vector2 pivot;

	 void Start () 
	{
		UpdateSettings ();
	}

	void UpdateSettings () 
	{
		pos = new Vector2 (transform.localPosition.x, transform.localPosition.y);
		// Centres the rect on pos: with size 128x128 and pos (300,200) it spans x 236 to 364 and y
		// 136 to 264.
		rect = new Rect (pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
		pivot = new Vector2 (rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}

	void OnGUI () 
	{
		// Outside the editor the rect is fixed at Start, so moving the transform later does not
		// move the drawing.
		if(Application.isEditor)
		{
			UpdateSettings();
		}
		Matrix4x4 tempGuiMatrix = GUI.matrix;

		GUIUtility.RotateAroundPivot (angle, pivot);
		GUI.DrawTexture (rect, texture);

		//clean-up
		GUI.matrix = tempGuiMatrix;
	}
}
