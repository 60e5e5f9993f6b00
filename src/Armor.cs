using UnityEngine;
using UnityEngine.UI;

//Handles gameplay of the Armor UI
public class Armor : MonoBehaviour
{
    public Image[] armorImage = new Image[5];
    public int armorNum;

    public Sprite[] noArmor = new Sprite[5];
    public Sprite[] equipArmor = new Sprite[5];

    // Start is called before the first frame update
    // Upon startup it will set all the armor icons to their empty sprite
    void Start()
    {
        // All three arrays need at least five entries, or this loop throws an index error.
        for(int i = 0; i < 5; i++){
                armorImage[i].sprite = noArmor[i];
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    // When a piece of armor is picked up its icon is shown as equipped
    void OnTriggerEnter2D(Collider2D collision)
    {
        // Pickups are matched by sprite identity. A pickup's sprite must be the very asset in
        // equipArmor[i] to fill slot i.
        if (collision.gameObject.CompareTag("Armor")){
            for(int i = 0; i < 5; i++){
                if (collision.gameObject.GetComponent<SpriteRenderer>().sprite == equipArmor[i]){
                    armorImage[i].sprite = equipArmor[i];
                    armorNum++;
                    Destroy(collision.gameObject);
                }
            }
           
        }
    }
}
