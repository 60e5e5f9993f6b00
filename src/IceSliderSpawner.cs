using UnityEngine;

//Handles spawning of ice cube type enemy
public class IceSliderSpawner : MonoBehaviour
{
    private float x;
    private float y;

    public GameObject cubePrefab;

    public GameObject cube;

    private int counter;

    // Start is called before the first frame update
    void Start()
    {
        counter = 0;
        // Writes the player onto the prefab so every later cube has it. This object needs a
        // CameraController.
        cubePrefab.GetComponent<IceSlider>().player = GetComponent<CameraController>().player;
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    private bool FlipCoin(){
        float cointoss = Random.Range(0.00f, 1.00f);
        if(cointoss < .5f){
            return false;
        }else{
            return true;
        }
    }

    // Spawns random Ice cube enemy outside of the game's screen
    public void CreateRandomIceCube(){
        // A side is picked first, then a random point along it. The sides form a 40 by 28
        // rectangle centred on this object.
        if(FlipCoin()){
            if(FlipCoin()){
                x = this.transform.position.x-20f;
            }else{
                x = this.transform.position.x+20f;
            }
            y = Random.Range(this.transform.position.y-14f, this.transform.position.y+14f);
        }else{
            if(FlipCoin()){
                y = this.transform.position.y-14f;
            }else{
                y = this.transform.position.y+14f;
            }
            x = Random.Range(this.transform.position.x-20f, this.transform.position.x+20f);
        }
        // Counted into the wave here. The cube subtracts one from gustLeft when it removes itself.
        GetComponent<CameraController>().player.GetComponent<GustWave>().gustLeft += 1;
        cube = Instantiate(cubePrefab);
        cube.transform.position = new Vector2(x, y);
    }
}
