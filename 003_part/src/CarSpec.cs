/*
 * Draws a car's spec panel: over a background texture, one row per Parts value pairs its localized
 * name with indicators for the matching entry of levels.
 */
using UnityEngine;
using System;

public class CarSpec : MonoBehaviour {

	public static void PrintCarSpec(Texture2D specCarBg, int[] levels) {
		GUI.DrawTexture(new Rect(0, 220, 500, 260), specCarBg);
		GUILayout.BeginArea(new Rect(20, 240, 376,260));
		for (int i = 0; i <	Enum.GetValues(typeof(Parts)).Length; i++) {
			Parts word = (Parts)i;
			GUILayout.BeginHorizontal();
			GUILayout.Label(I2.Loc.ScriptLocalization.Get(word.ToString()), GUILayout.MaxWidth(150));
			GUITemplate.PrintIndicators( levels[i]);
			GUILayout.EndHorizontal();
			GUILayout.Space(10);
		}

		GUILayout.EndArea();
	}

}
