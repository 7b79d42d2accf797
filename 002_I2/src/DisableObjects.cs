/*
 * Hides every renderer under theObject while something is inside this trigger and shows them again
 * on exit. The list is gathered once in Start, so renderers added later are not affected.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour {

    public GameObject theObject;
    private Renderer[] renders;

    void Start() {
        Component[] tempRends;
        tempRends = theObject.transform.GetComponentsInChildren(typeof(Renderer));
        renders = new Renderer[tempRends.Length];
        for (int i = 0; i < tempRends.Length; i++) {
            renders[i] = tempRends[i] as Renderer;
        }
        if (renders == null) {
            renders = new Renderer[0];
        }
    }

    void OnTriggerEnter() {
        foreach (Renderer renderer in renders) {
            renderer.enabled = false;
        }
    }

    void OnTriggerExit() {
        foreach (Renderer renderer in renders) {
            renderer.enabled = true;
        }
    }
}
