using UnityEngine;
using UnityEngine.UI;

//Enemy count in current gust wave; stat tracker
public class GustWave : MonoBehaviour
{
    public int gustLevel;
    public int gustLeft;
    public Text txt;

    // Start is called before the first frame update
    void Start()
    {
        // GustSpawner raises this by one every 30 seconds, starting on its first Update.
        gustLevel = 0;
    }

    // Update is called once per frame
    void Update()
    {
        txt.text = "Lvl: " + gustLevel;
    }
}
