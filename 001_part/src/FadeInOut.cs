using UnityEngine;

/// <summary>
/// The race HUD's fade; GUIManager only fetches it.
/// </summary>
public class FadeInOut : MonoBehaviour
{
}
