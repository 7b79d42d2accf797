/*
 * Draws shared OnGUI menu pieces in the 1280x720 reference space from PlayerPrefsLogic: save and
 * back buttons in the bottom-right corner, a row of indicator marks and a headline banner in the
 * top-right corner. RecalculateMatrix scales GUI.matrix so that this reference space fills the
 * real screen.
 */
using UnityEngine;

public class GUITemplate : MonoBehaviour {

    public static void PrintNavButtons(System.Action doSave, System.Action doBack, string Save, string Back, bool showSaveBtn)
    {
        // The area is 450x60 at x = 1280 - 450 = 830 and y = 720 - 70 = 650 in reference units,
        // which puts the buttons in the bottom-right corner.
        GUILayout.BeginArea(new Rect(PlayerPrefsLogic.OriginalWidth - 450, PlayerPrefsLogic.OriginalHeight - 70, 450, 60));
        GUILayout.BeginHorizontal();
        if (showSaveBtn && GUILayout.Button(Save, GUILayout.Width(151), GUILayout.Height(54)))
        {
            doSave();
        }
        // Without the Save button the gap grows to 215, close to the 151 + 60 it replaces, so Back
        // stays at about the same spot.
        if (showSaveBtn)
            GUILayout.Space(60f);
        else
            GUILayout.Space(215f);
        if (GUILayout.Button(Back, GUILayout.Width(151), GUILayout.Height(54)))
        {
            doBack();
        }
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    public static Vector3 RecalculateMatrix()
    {
        Vector3 ratios = Vector3.zero;
        // OriginalWidth is a float, so this is a float division; a 1920x1080 screen gives ratios
        // of (1.5, 1.5, 1).
        ratios.x = Screen.width / PlayerPrefsLogic.OriginalWidth;
        ratios.y = Screen.height / PlayerPrefsLogic.OriginalHeight;
        ratios.z = 1;
        Matrix4x4 svMat = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, ratios);
        return ratios;
    }

    public static void PrintIndicators(int level)
    {
        // Copies the skin's label style so these edits leave the shared skin unchanged.
        GUIStyle styleLabel = new GUIStyle(GUI.skin.GetStyle("label"));
        styleLabel.fontSize = 25;
        styleLabel.normal.textColor = new Color(0.5f, 0, 0);
        styleLabel.alignment = TextAnchor.LowerLeft;

        styleLabel.margin.left = 0;
        styleLabel.margin.right = 0;
        styleLabel.padding.right = 0;
        styleLabel.padding.left = 0;
        styleLabel.border.right = 0;
        styleLabel.border.left = 0;
        

        // Draws one X per level; a level of zero or less draws nothing.
        for (int i = 0; i < level; i++)
        {
            GUILayout.Label("X", styleLabel, GUILayout.MaxHeight(45), GUILayout.MaxWidth(27));
        }
    }

    public static void PrintHeadLine(Texture2D HeadLineBG, string HLText  )
    {
        GUIStyle styleLabel = new GUIStyle(GUI.skin.GetStyle("label"));
        styleLabel.alignment = TextAnchor.MiddleCenter;
        styleLabel.normal.background = HeadLineBG;
        styleLabel.hover.background = HeadLineBG;

        styleLabel.margin.left = 0;
        styleLabel.margin.right = 0;
        styleLabel.padding.right = 0;
        styleLabel.padding.left = 0;
        styleLabel.border.right = 0;
        styleLabel.border.left = 0;

        // The banner is placed absolutely: its right edge sits 20 units in from the reference
        // right edge, and its top sits 20 units down.
        GUI.Label(new Rect(PlayerPrefsLogic.OriginalWidth - HeadLineBG.width - 20, 20, HeadLineBG.width,
                                  HeadLineBG.height), HLText, styleLabel);
    }
}
