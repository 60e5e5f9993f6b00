using UnityEngine;

public class nextLevel : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
	// Any left click, anywhere on screen, starts the fade into Level1.
	if (Input.GetMouseButtonDown(0)) {
			AutoFade.LoadLevel ("Level1",3,1, Color.black);
		}
	}
}
