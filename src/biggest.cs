using UnityEngine;

//Boss size is chaned to be larger than normal
public class biggest : MonoBehaviour
{
    void Start(){
        // Adds 2 to x and y scale, so a 1x1 prefab becomes 3x3.
        transform.localScale += new Vector3(2,2,0);
    }
}
