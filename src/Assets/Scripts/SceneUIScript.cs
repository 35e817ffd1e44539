using UnityEngine;

/// <summary>
/// Start and Update are empty; the component does nothing as shown.
/// </summary>
public class SceneUIScript : MonoBehaviour {
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
