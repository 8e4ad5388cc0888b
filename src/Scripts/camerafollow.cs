using UnityEngine;

/// <summary>
/// Keeps the camera at a fixed offset from the player, never rotating it.
/// </summary>
public class camerafollow : MonoBehaviour {
    public GameObject player;
    public Vector3 cameraPosition = new Vector3(0, 5, -10);
// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        gameObject.transform.position = player.transform.position + cameraPosition;
	}
}
