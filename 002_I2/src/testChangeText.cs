using UnityEngine;
using UnityEngine.UI;

public class testChangeText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Needs a Text component on this object, or the next line fails.
		Text testtext = GetComponent<Text>();
		testtext.text = "nasrat";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
