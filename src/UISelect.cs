/*
 * Tracks which of three inventory slots is selected. Holding key 1, 2 or 3 sets item to that
 * number, swaps the highlight sprites and shows that slot's icon in Movement.hand; other scripts
 * read item minus one to index their slot arrays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UISelect : MonoBehaviour
{
    public Sprite selected;
    public Sprite notSelected;
    public Image[] items = new Image[3];

    /// <summary>
    /// Icons of the items held in each slot; a cleared sprite here leaves the hand blank when that
    /// slot is chosen.
    /// </summary>
    public Image[] itemImage = new Image[3];
    public int item;


    // Start is called before the first frame update
    void Start()
    {
        item = 1;
        // Only the first frame is highlighted; the other two keep their Inspector sprites until a
        // key is pressed.
        items[0].sprite = selected;
    }

    // Update is called once per frame
    void Update()
    {
       // GetKey is true on every frame the key is held, so the selection is reapplied on each of
       // those frames, and key 1 wins over 2, and 2 over 3.
       if(Input.GetKey("1"))
        {
            firstSelcted();


        }
       else if(Input.GetKey("2"))
        {
            secondSelcted();
        }
        else if(Input.GetKey("3"))
        {
            thirdSelected();
        }
    }
    public void firstSelcted()
    {
        item = 1;

        items[0].sprite = selected;
        items[1].sprite = notSelected;
        items[2].sprite = notSelected;



        GetComponent<Movement>().hand.GetComponent<SpriteRenderer>().sprite = itemImage[0].sprite;
    }
    public void secondSelcted()
    {
        item = 2;

        items[1].sprite = selected;
        items[0].sprite = notSelected;
        items[2].sprite = notSelected;


        GetComponent<Movement>().hand.GetComponent<SpriteRenderer>().sprite = itemImage[1].sprite;
    }
    public void thirdSelected()
    {
        item = 3;

        items[2].sprite = selected;
        items[1].sprite = notSelected;
        items[0].sprite = notSelected;

        GetComponent<Movement>().hand.GetComponent<SpriteRenderer>().sprite = itemImage[2].sprite;
    }
}
