/*
 * Drives the player. Every frame it turns the movement axes into Rigidbody2D velocity and an
 * animator flag, and runs a timer-based dash. While the player touches a trigger and holds E, it
 * picks up items or opens chests. A pickup fills a three-slot array owned by the ShootandAngle
 * component on the hand object, copies the pickup's sprite onto the hand and the matching UISelect
 * image, and asks UISelect to select that slot. With all slots full, the selected slot's prefab is
 * dropped below the player and replaced, and chests are opened through LootDrop.chest on this same
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Movement : MonoBehaviour
{
    float moveHori;
    float moveVert;
    Rigidbody2D player;
    /// <summary>
    /// Start overwrites any Inspector value with 3, which scales axis input into velocity.
    /// </summary>
    [SerializeField] private float speed;
    /// <summary>
    /// Serves as both cooldown and dash clock: it holds exactly 2.0 while a dash is ready and
    /// counts down from there once one starts.
    /// </summary>
    private float dashCooldown;
    /// <summary>
    /// Scales the input vector into the force added on each frame of the dash window.
    /// </summary>
    float dashSpeed = 500;
    public GameObject hand;

    private Sprite itemSprite;

    public int itemCounter;

    /// <summary>
    /// Prefab references stored into the hand's item slots; the picked-up scene object itself is
    /// destroyed.
    /// </summary>
    public GameObject FlareGun;
    public GameObject Flamethrower;
    public GameObject campFire;
    public GameObject cocoa;
    public GameObject dynamite;

    /// <summary>
    /// Holds the copy dropped during a full-inventory swap, used only to rescale it.
    /// </summary>
    private GameObject swapTemp;

    /// <summary>
    /// Gates flare gun pickups into free slots: cleared once one is taken, and set again as soon as
    /// E is held on a flamethrower, campfire, cocoa or dynamite pickup.
    /// </summary>
    private bool noFlare;

    // Start is called before the first frame update
    void Start()
    {
        // Cached once, while the Animator and BoxCollider2D are looked up with GetComponent on
        // every use.
        player = GetComponent<Rigidbody2D>();
        speed = 3f;
        itemCounter = 0;
        noFlare = true;
        dashCooldown = 2.0f;

    }

    // Update is called once per frame
    void Update()
    {
        moveHori = Input.GetAxis("Horizontal");
        moveVert = Input.GetAxis("Vertical");

        // isMoving reflects whether either axis is nonzero this frame.
        if(moveHori == 0 && moveVert == 0)        //Idle
        {
            GetComponent<Animator>().SetBool("isMoving", false);
        }
        else
        {
            GetComponent<Animator>().SetBool("isMoving", true);
        }
        if(Input.GetKey(KeyCode.Space))         //Spacebar
        {
            if(moveHori != 0 || moveVert != 0)
            {
                // A dash needs Space held, some movement input and the timer exactly at its ready
                // value; the first decrement moves it off 2.0, so holding Space does not restart
                // the dash.
                if(dashCooldown == 2.0f)
                {
                    dashCooldown -= Time.deltaTime;
                }
            }
        }

        // The dash window is the roughly 0.2 s while the timer sits between 1.8 and 2.0, with the
        // collider off and force added along the input. At 60 frames a second the start frame
        // subtracts about 0.017 twice, here and below, so about 11 frames fall inside the window.
        if (dashCooldown < 2.0f && dashCooldown > 1.8f) //Dash
        {
            GetComponent<BoxCollider2D>().enabled = false;
            player.AddForce(new Vector2(moveHori, moveVert) * dashSpeed);
        }
        else if(dashCooldown < 1.8f)
        {
            // Below 1.8 the collider is turned back on, and this repeats every frame for the rest
            // of the cooldown.
            GetComponent<BoxCollider2D>().enabled = true;
        }

        // Counts down until the timer drops below zero, then resets it to 2.0 so the next dash can
        // start; a full cycle takes about two seconds.
        if (dashCooldown < 2.0f && dashCooldown > 0 )
        {
            dashCooldown -= Time.deltaTime;
        }
        else if (dashCooldown < 0)
        {
            dashCooldown = 2.0f;
        }
            
        // Velocity is replaced from input every frame, and any AddForce from the dash is applied
        // in the physics step on top of it.
        player.velocity = new Vector2(moveHori, moveVert) * speed;
    }

    /// <summary>
    /// Runs on each physics step while touching a trigger, so holding E acts on whatever is
    /// touched. Each branch disables the pickup's collider and destroys it, so it is handled once.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.CompareTag("Flare Gun") && Input.GetKey(KeyCode.E))
        {
            // Takes the first empty slot from 0 to 2; the swap branch can run only on the last
            // pass, when slot 2 is occupied.
            for(int i = 0; i < 3; i++)
            {

                // The flare gun enters a free slot only while noFlare is true; otherwise free
                // slots are passed over and only the full-slot swap at slot 2 can still run.
                if(hand.GetComponent<ShootandAngle>().items[i] == null && noFlare) // check if weapon slot is free
                {
                    print(noFlare);
                    print("Hi");
                    noFlare = false;
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    // The slot receives the FlareGun prefab field, not the scene object, which is
                    // destroyed below.
                    hand.GetComponent<ShootandAngle>().items[i] = FlareGun;
                    itemSprite = collision.gameObject.GetComponent<SpriteRenderer>().sprite;
                    hand.GetComponent<SpriteRenderer>().sprite = itemSprite;
                    // UI image i tracks items[i], so slot and image indices have to stay in step.
                    GetComponent<UISelect>().itemImage[i].sprite = itemSprite;
                    Color itemChosenColor = GetComponent<UISelect>().itemImage[i].color;
                    // Alpha is raised on the filled slot's image, and the same step repeats for
                    // every pickup type.
                    itemChosenColor.a = 100f;
                    GetComponent<UISelect>().itemImage[i].color = itemChosenColor;
                    // Hand scale depends on the item: 1 for the flare gun, flamethrower, cocoa and
                    // dynamite in a free slot, and 0.75 for the campfire and for any swap.
                    hand.transform.localScale = new Vector3(1, 1, 1);
                    Destroy(collision.gameObject);

                    // Selects the slot that was just filled through UISelect.
                    if(i == 0) GetComponent<UISelect>().firstSelcted();
                    else if (i == 1) GetComponent<UISelect>().secondSelcted();
                    else if (i == 2) GetComponent<UISelect>().thirdSelected();
                    
                    noFlare = false;
                    break;
                }
                else if (i == 2 && hand.GetComponent<ShootandAngle>().items[i] != null) // if all slots are full
                {
                    // All three slots are full: a copy of the selected slot's prefab is spawned 3
                    // units below the player at scale 2, and the slot is overwritten.
                    // UISelect.item is read as a one-based slot number, so item 2 targets items[1]
                    // and itemImage[1].
                    swapTemp = Instantiate(hand.GetComponent<ShootandAngle>().items[GetComponent<UISelect>().item - 1], transform.position - new Vector3(0, 3), Quaternion.identity);
                    swapTemp.transform.localScale = new Vector3(2, 2, 2);
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    hand.GetComponent<ShootandAngle>().items[GetComponent<UISelect>().item - 1] = FlareGun;
                    itemSprite = collision.gameObject.GetComponent<SpriteRenderer>().sprite;
                    hand.GetComponent<SpriteRenderer>().sprite = itemSprite;
                    GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].sprite = itemSprite;
                    Color itemChosenColor = GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].color;
                    itemChosenColor.a = 100f;
                    GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].color = itemChosenColor;
                    hand.transform.localScale = new Vector3(0.75f, 0.75f, 1);
                    Destroy(collision.gameObject);
                }
            }
        }
        // The flamethrower, campfire, cocoa and dynamite branches repeat the flare gun flow
        // without the noFlare gate, differing only in the prefab stored and the hand scale.
        if(collision.gameObject.CompareTag("Flamethrower") && Input.GetKey(KeyCode.E))
        {
            // Set before any slot check, so holding E on this pickup re-enables flare gun pickups
            // even when it ends up swapped in.
            noFlare = true;
            for(int i = 0; i < 3; i++)
            {

                if(hand.GetComponent<ShootandAngle>().items[i] == null) // check if weapon slot is free
                {
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    hand.GetComponent<ShootandAngle>().items[i] = Flamethrower;
                    itemSprite = collision.gameObject.GetComponent<SpriteRenderer>().sprite;
                    hand.GetComponent<SpriteRenderer>().sprite = itemSprite;
                    GetComponent<UISelect>().itemImage[i].sprite = itemSprite;
                    Color itemChosenColor = GetComponent<UISelect>().itemImage[i].color;
                    itemChosenColor.a = 100f;
                    GetComponent<UISelect>().itemImage[i].color = itemChosenColor;
                    hand.transform.localScale = new Vector3(1, 1, 1);
                    Destroy(collision.gameObject);
                    if(i == 0) GetComponent<UISelect>().firstSelcted();
                    else if (i == 1) GetComponent<UISelect>().secondSelcted();
                    else if (i == 2) GetComponent<UISelect>().thirdSelected();
                    break;
                }
                else if (i == 2 && hand.GetComponent<ShootandAngle>().items[i] != null) // if all slots are full
                {
                    swapTemp = Instantiate(hand.GetComponent<ShootandAngle>().items[GetComponent<UISelect>().item - 1], transform.position - new Vector3(0, 3), Quaternion.identity);
                    swapTemp.transform.localScale = new Vector3(2, 2, 2);
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    hand.GetComponent<ShootandAngle>().items[GetComponent<UISelect>().item - 1] = Flamethrower;
                    itemSprite = collision.gameObject.GetComponent<SpriteRenderer>().sprite;
                    hand.GetComponent<SpriteRenderer>().sprite = itemSprite;
                    GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].sprite = itemSprite;
                    Color itemChosenColor = GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].color;
                    itemChosenColor.a = 100f;
                    GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].color = itemChosenColor;
                    hand.transform.localScale = new Vector3(0.75f, 0.75f, 1);
                    Destroy(collision.gameObject);
                }
            }
        }
        if(collision.gameObject.CompareTag("Campfire") && Input.GetKey(KeyCode.E))
        {
            noFlare = true;
            for(int i = 0; i < 3; i++)
            {

                if(hand.GetComponent<ShootandAngle>().items[i] == null) // check if weapon slot is free
                {
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    hand.GetComponent<ShootandAngle>().items[i] = campFire;
                    itemSprite = collision.gameObject.GetComponent<SpriteRenderer>().sprite;
                    hand.GetComponent<SpriteRenderer>().sprite = itemSprite;
                    GetComponent<UISelect>().itemImage[i].sprite = itemSprite;
                    Color itemChosenColor = GetComponent<UISelect>().itemImage[i].color;
                    itemChosenColor.a = 100f;
                    GetComponent<UISelect>().itemImage[i].color = itemChosenColor;
                    // The campfire is the only free-slot pickup shown at 0.75 scale.
                    hand.transform.localScale = new Vector3(0.75f, 0.75f, 1);
                    Destroy(collision.gameObject);
                    if(i == 0) GetComponent<UISelect>().firstSelcted();
                    else if (i == 1) GetComponent<UISelect>().secondSelcted();
                    else if (i == 2) GetComponent<UISelect>().thirdSelected();
                    break;
                }
                else if (i == 2 && hand.GetComponent<ShootandAngle>().items[i] != null) // if all slots are full
                {
                    swapTemp = Instantiate(hand.GetComponent<ShootandAngle>().items[GetComponent<UISelect>().item - 1], transform.position - new Vector3(0, 3), Quaternion.identity);
                    swapTemp.transform.localScale = new Vector3(2, 2, 2);
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    hand.GetComponent<ShootandAngle>().items[GetComponent<UISelect>().item - 1] = campFire;
                    itemSprite = collision.gameObject.GetComponent<SpriteRenderer>().sprite;
                    hand.GetComponent<SpriteRenderer>().sprite = itemSprite;
                    GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].sprite = itemSprite;
                    Color itemChosenColor = GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].color;
                    itemChosenColor.a = 100f;
                    GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].color = itemChosenColor;
                    hand.transform.localScale = new Vector3(0.75f, 0.75f, 1);
                    Destroy(collision.gameObject);
                }
            }
        }
        if(collision.gameObject.CompareTag("cocoa") && Input.GetKey(KeyCode.E))
        {
            noFlare = true;
            for(int i = 0; i < 3; i++)
            {

                if(hand.GetComponent<ShootandAngle>().items[i] == null) // check if weapon slot is free
                {
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    hand.GetComponent<ShootandAngle>().items[i] = cocoa;
                    itemSprite = collision.gameObject.GetComponent<SpriteRenderer>().sprite;
                    hand.GetComponent<SpriteRenderer>().sprite = itemSprite;
                    GetComponent<UISelect>().itemImage[i].sprite = itemSprite;
                    Color itemChosenColor = GetComponent<UISelect>().itemImage[i].color;
                    itemChosenColor.a = 100f;
                    GetComponent<UISelect>().itemImage[i].color = itemChosenColor;
                    hand.transform.localScale = new Vector3(1, 1, 1);
                    Destroy(collision.gameObject);
                    if(i == 0) GetComponent<UISelect>().firstSelcted();
                    else if (i == 1) GetComponent<UISelect>().secondSelcted();
                    else if (i == 2) GetComponent<UISelect>().thirdSelected();
                    break;
                }
                else if (i == 2 && hand.GetComponent<ShootandAngle>().items[i] != null) // if all slots are full
                {
                    swapTemp = Instantiate(hand.GetComponent<ShootandAngle>().items[GetComponent<UISelect>().item - 1], transform.position - new Vector3(0, 3), Quaternion.identity);
                    swapTemp.transform.localScale = new Vector3(2, 2, 2);
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    hand.GetComponent<ShootandAngle>().items[GetComponent<UISelect>().item - 1] = cocoa;
                    itemSprite = collision.gameObject.GetComponent<SpriteRenderer>().sprite;
                    hand.GetComponent<SpriteRenderer>().sprite = itemSprite;
                    GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].sprite = itemSprite;
                    Color itemChosenColor = GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].color;
                    itemChosenColor.a = 100f;
                    GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].color = itemChosenColor;
                    hand.transform.localScale = new Vector3(0.75f, 0.75f, 1);
                    Destroy(collision.gameObject);
                }
            }
        }
        if(collision.gameObject.CompareTag("Dynamite") && Input.GetKey(KeyCode.E))
        {
            noFlare = true;
            for(int i = 0; i < 3; i++)
            {

                if(hand.GetComponent<ShootandAngle>().items[i] == null) // check if weapon slot is free
                {
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    hand.GetComponent<ShootandAngle>().items[i] = dynamite;
                    itemSprite = collision.gameObject.GetComponent<SpriteRenderer>().sprite;
                    hand.GetComponent<SpriteRenderer>().sprite = itemSprite;
                    GetComponent<UISelect>().itemImage[i].sprite = itemSprite;
                    Color itemChosenColor = GetComponent<UISelect>().itemImage[i].color;
                    itemChosenColor.a = 100f;
                    GetComponent<UISelect>().itemImage[i].color = itemChosenColor;
                    hand.transform.localScale = new Vector3(1, 1, 1);
                    Destroy(collision.gameObject);
                    if(i == 0) GetComponent<UISelect>().firstSelcted();
                    else if (i == 1) GetComponent<UISelect>().secondSelcted();
                    else if (i == 2) GetComponent<UISelect>().thirdSelected();
                    break;
                }
                else if (i == 2 && hand.GetComponent<ShootandAngle>().items[i] != null) // if all slots are full
                {
                    swapTemp = Instantiate(hand.GetComponent<ShootandAngle>().items[GetComponent<UISelect>().item - 1], transform.position - new Vector3(0, 3), Quaternion.identity);
                    swapTemp.transform.localScale = new Vector3(2, 2, 2);
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    hand.GetComponent<ShootandAngle>().items[GetComponent<UISelect>().item - 1] = dynamite;
                    itemSprite = collision.gameObject.GetComponent<SpriteRenderer>().sprite;
                    hand.GetComponent<SpriteRenderer>().sprite = itemSprite;
                    GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].sprite = itemSprite;
                    Color itemChosenColor = GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].color;
                    itemChosenColor.a = 100f;
                    GetComponent<UISelect>().itemImage[GetComponent<UISelect>().item - 1].color = itemChosenColor;
                    hand.transform.localScale = new Vector3(0.75f, 0.75f, 1);
                    Destroy(collision.gameObject);
                }
            }
        }
        // LootDrop.chest spawns one item at the chest's position, then the chest's collider is
        // disabled so later physics steps with E held do not open it again.
        if(collision.gameObject.CompareTag("Chest") && Input.GetKey(KeyCode.E))
        {
            GetComponent<LootDrop>().chest(collision.gameObject);
            collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // The Open animation gets 1.5 s to play before the chest object is destroyed.
            collision.gameObject.GetComponent<Animator>().SetBool("Open", true);
            Destroy(collision.gameObject, 1.5f);
        }
    }
}
