// Stand-in for Unity's UI library (UnityEngine.UI): the Text component's text. Not the library;
// see README.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
