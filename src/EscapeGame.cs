using UnityEngine;

//Allow for escape option for ending the game
public class EscapeGame : MonoBehaviour
{
 
    void Start()
    {

    }

  
    // Update is called once per frame


    void Update () {
        // GetKey is true every frame while the key is held. Application.Quit does nothing in the
        // editor.
        if(Input.GetKey ("escape")){
        Application.Quit();
        }
     }
}
