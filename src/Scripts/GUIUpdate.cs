using UnityEngine;

/// <summary>
/// Shows the shared coin count every frame; needs a GUIText on this object.
/// </summary>
public class GUIUpdate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        guiText.text = "Coins: " + SpherePlayer.coins;
	}
}
