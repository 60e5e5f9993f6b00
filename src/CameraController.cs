using UnityEngine;

//Class handles dynamic movement of the main decorated camera
public class CameraController : MonoBehaviour
{
    public GameObject player;

    private Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        // The offset is captured once, so the camera keeps its starting placement relative to the
        // player.
        offset = transform.position - player.transform.position;
    }

    // As the player moves in game the camera will follow the player
    //  as to not expose anything in the background while the camera approaches the boundary of the
    // game scene
    void LateUpdate(){
        print(player.transform.position.x);
        // Each axis follows only while the player is inside its band: x between -85 and 85, y
        // between 11 and 99. Outside a band that axis freezes, and with both outside the camera
        // stays still.
        if (player.transform.position.x < 85 && player.transform.position.x > -85 && player.transform.position.y < 99 && player.transform.position.y > 11){
            transform.position = new Vector3(player.transform.position.x + offset.x, player.transform.position.y + offset.y, player.transform.position.z + offset.z);
        }else if (player.transform.position.x < 85 && player.transform.position.x > -85){
            transform.position = new Vector3(player.transform.position.x + offset.x, transform.position.y, transform.position.z);
        }else if (player.transform.position.y < 99 && player.transform.position.y > 11){
            transform.position = new Vector3(transform.position.x, player.transform.position.y + offset.y, transform.position.z);
        }
    }
}
