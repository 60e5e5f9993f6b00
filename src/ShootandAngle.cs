/*
 * Each frame, turns the cursor position into an aim angle, sets the player's facing animation, and
 * places this object one unit from the player toward the cursor. A left click uses the item in the
 * slot chosen by UISelect, whose item counts from 1. A flare gun fires a bullet and starts a
 * cooldown that blinks its slot icon. A campfire, cocoa or dynamite is used up and its slot
 * emptied. Holding the button with a flamethrower sprays particles. flareTimer and expTimer hold
 * fixed idle values, and a lower value means a countdown is running.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShootandAngle : MonoBehaviour
{
    Vector3 mousePos;
    public Transform player;
    float angle;
    public GameObject bulletPrefab;
    private GameObject bullet;
    public Transform gun;
    [SerializeField] private float bulletSpeed;
    public GameObject playerScript;
    /// <summary>
    /// Three inventory slots, indexed by UISelect.item minus one; a null entry is an empty slot,
    /// and used campfires, cocoa and dynamite are set back to null.
    /// </summary>
    [SerializeField] public GameObject[] items = new GameObject[3];
    float flareTimer;
    public  ParticleSystem flame; //Particle system for the flamethrower weapon. 
    public GameObject flameObject; //Game object for the flamethrower.
    GameObject placeCampfire;
    public Animator burning;
    /// <summary>
    /// Set when a campfire is placed and not reset in this class; healing ends because
    /// placeCampfire compares equal to null once the fire is destroyed.
    /// </summary>
    bool healing;
    GameObject throwDynamite;
    Vector2 dynamiteLocation;
    float throwSpeed;
    /// <summary>
    /// Dynamite fuse: 1.5 means nothing is lit, a value between 0 and 1.5 counts down, and a value
    /// below 0 triggers Explode.
    /// </summary>
    float expTimer;
    Color flareFlash;
    /// <summary>
    /// Slot the flare was fired from, kept so the blink and restore still target that icon if the
    /// player switches slots during the cooldown.
    /// </summary>
    int flareNum;
    // Start is called before the first frame update
    void Start()
    {
        // Clears anything assigned in the Inspector, so every slot starts empty.
        for (int i = 0; i < 3; i++)
        {
            items[i] = null;
        }
        // 2.0 is the ready value that the flare branch tests with exact equality.
        flareTimer = 2.0f;

        flameObject.SetActive(false); //Set flamethrower to inactive when game starts.
        throwSpeed = 5.0f; //Dynamite throw speed.
        expTimer = 1.5f; //Timer until dynamite explodes after being thrown.
    }

    // Update is called once per frame
    void Update()
    {
        // The cast to Vector2 drops the z from ScreenToWorldPoint, so mousePos lies on the z = 0
        // plane.
        mousePos = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);

        angle = Angle(transform.position, mousePos);


        // Atan2 gives -180 to 180 degrees, so 0 to 180 means the cursor is level with or above
        // this object; a cursor straight up gives 90 and the player faces backward, straight down
        // gives -90 and the player faces forward.
        if (angle >= 0 && angle <= 180)
        {
            playerScript.GetComponent<Animator>().SetBool("faceBackward", true);
            playerScript.GetComponent<Animator>().SetBool("faceForward", false);

        }
        else
        {
            playerScript.GetComponent<Animator>().SetBool("faceBackward", false);
            playerScript.GetComponent<Animator>().SetBool("faceForward", true);



        }
        // The countdown only runs once the throw branch has lowered expTimer below 1.5; at exactly
        // 1.5 it stays idle.
        if (expTimer < 1.5f && expTimer > 0.0f)
        {
            expTimer -= Time.deltaTime;
        }
        else if (expTimer < 0.0f)
        {
            throwDynamite.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            Explode();
        }

        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle)); // Aiming system.
        // Keeps this object on a unit circle around the player toward the cursor: player at (0,0)
        // and cursor at (3,4) put it at (0.6,0.8). Because that offset is one unit long,
        // velocities built from it later have exactly the speed they are scaled by.
        transform.position = new Vector3(mousePos.x - player.position.x, mousePos.y - player.position.y, 0.0f).normalized + player.position;

        // UISelect.item runs from 1 to 3, so subtracting one gives slot index 0 to 2; clicking
        // with an empty slot does nothing.
        if (Input.GetMouseButtonDown(0) && items[GetComponentInParent<UISelect>().item - 1] != null )
        {
            if (items[playerScript.GetComponent<UISelect>().item - 1].CompareTag("Flare Gun") && flareTimer == 2.0f)
            {

                flareNum = playerScript.GetComponent<UISelect>().item - 1;
                // The icon colour is saved so the cooldown blink keeps its RGB and changes only
                // alpha.
                flareFlash = playerScript.GetComponent<UISelect>().itemImage[playerScript.GetComponent<UISelect>().item - 1].GetComponent<Image>().color;
                bullet = Instantiate(bulletPrefab, transform.position, Quaternion.Euler(0, 0, angle));

                bullet.transform.position = transform.position;

                bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(transform.position.x - player.position.x, transform.position.y - player.position.y) * bulletSpeed;


                Destroy(bullet, 4.0f);
                
           
                // Moving the timer just below 2.0 starts the cooldown that the block further down
                // runs to zero.
                flareTimer -= Time.deltaTime;
            }
            else if (items[playerScript.GetComponent<UISelect>().item - 1].CompareTag("Campfire"))
            {
                // At most one campfire is kept; placing another removes the old one first.
                if (placeCampfire != null)
                {
                    Destroy(placeCampfire);
                }
                placeCampfire = Instantiate(playerScript.GetComponent<Movement>().campFire);
                placeCampfire.transform.position = new Vector2(mousePos.x, mousePos.y);
                placeCampfire.GetComponent<Animator>().SetBool("IsActive", true);
                placeCampfire.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
                // Using the item hides its slot icon by zeroing alpha and clearing the sprite,
                // then empties the slot; the cocoa and dynamite branches repeat these steps.
                Color camp = playerScript.GetComponent<UISelect>().itemImage[playerScript.GetComponent<UISelect>().item - 1].GetComponent<Image>().color;
                camp.a = 0;
                playerScript.GetComponent<UISelect>().itemImage[playerScript.GetComponent<UISelect>().item - 1].GetComponent<Image>().color = camp;
                playerScript.GetComponent<UISelect>().itemImage[playerScript.GetComponent<UISelect>().item - 1].sprite = null;
                GetComponent<SpriteRenderer>().sprite = null;
                items[playerScript.GetComponent<UISelect>().item - 1] = null;
                healing = true;
                // After 15 seconds the fire is destroyed, and the healing check below stops.
                Destroy(placeCampfire, 15.0f);
            }
            else if (items[playerScript.GetComponent<UISelect>().item - 1].CompareTag("cocoa"))
            {
                print("hi");
                Color cocoa = playerScript.GetComponent<UISelect>().itemImage[playerScript.GetComponent<UISelect>().item - 1].GetComponent<Image>().color;
                cocoa.a = 0;
                playerScript.GetComponent<UISelect>().itemImage[playerScript.GetComponent<UISelect>().item - 1].GetComponent<Image>().color = cocoa;
                playerScript.GetComponent<UISelect>().itemImage[playerScript.GetComponent<UISelect>().item - 1].sprite = null;
                GetComponent<SpriteRenderer>().sprite = null;
                items[playerScript.GetComponent<UISelect>().item - 1] = null;
                // Cocoa removes 200 cold but does not take coldLevel below zero: 350 becomes 150,
                // and 150 becomes 0.
                if (playerScript.gameObject.GetComponent<ColdMeter>().coldLevel >= 200.0f)
                {
                    playerScript.gameObject.GetComponent<ColdMeter>().coldLevel -= 200.0f;
                }
                else
                    playerScript.gameObject.GetComponent<ColdMeter>().coldLevel = 0.0f;
            }
            else if (items[playerScript.GetComponent<UISelect>().item - 1].CompareTag("Dynamite") && expTimer == 1.5f)
            {
                // There is one fuse, so a dynamite is thrown only while none is in flight.
                dynamiteLocation = new Vector2(mousePos.x, mousePos.y);
                // Clones the dynamite object held in the slot before the slot is cleared, spawning
                // it at this object's position.
                throwDynamite = Instantiate(items[playerScript.GetComponent<UISelect>().item - 1], transform.position, Quaternion.Euler(0, 0, angle));
                // Unit direction times throwSpeed, so it flies toward the cursor at 5 units per
                // second.
                throwDynamite.GetComponent<Rigidbody2D>().velocity = new Vector3(transform.position.x - player.position.x, transform.position.y - player.position.y, 0.0f) * throwSpeed;
                throwDynamite.transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
                // Lowering the fuse below 1.5 starts the countdown near the top of Update and
                // blocks another throw until Explode resets it.
                expTimer -= Time.deltaTime;
                Color dynamite = playerScript.GetComponent<UISelect>().itemImage[playerScript.GetComponent<UISelect>().item - 1].GetComponent<Image>().color;
                dynamite.a = 0;
                playerScript.GetComponent<UISelect>().itemImage[playerScript.GetComponent<UISelect>().item - 1].GetComponent<Image>().color = dynamite;
                playerScript.GetComponent<UISelect>().itemImage[playerScript.GetComponent<UISelect>().item - 1].sprite = null;
                GetComponent<SpriteRenderer>().sprite = null;
                items[playerScript.GetComponent<UISelect>().item - 1] = null;
            }
            if (items[playerScript.GetComponent<UISelect>().item - 1] != null)
                print(items[playerScript.GetComponent<UISelect>().item - 1].CompareTag("cocoa"));
        }
        // GetMouseButton stays true while the button is held, so 10 particles are emitted every
        // frame, aimed at the cursor.
        if (Input.GetMouseButton(0) && items[GetComponentInParent<UISelect>().item - 1] != null  && items[playerScript.GetComponent<UISelect>().item - 1].CompareTag("Flamethrower") && flameObject != null)
        {
            flameObject.SetActive(true);
            flame.Emit(10);
            flame.transform.rotation = Quaternion.Euler(0, 0, Angle(transform.position, mousePos));
        }
        // Each frame of the cooldown flips the icon alpha, so the icon blinks every other frame
        // for about two seconds.
        if (flareTimer < 2.0f && flareTimer > 0.0f)
        {
            flareTimer -= Time.deltaTime;
            // Blinks the icon of the slot the flare gun fired from, every frame of the cooldown.
            // The alpha is set to 255, which Color clamps to fully opaque.
            if(playerScript.GetComponent<UISelect>().itemImage[flareNum].GetComponent<Image>().color.a > 0)
            {
                flareFlash.a = 0;
                playerScript.GetComponent<UISelect>().itemImage[flareNum].GetComponent<Image>().color = flareFlash;
            }
            else
            {
                flareFlash.a = 255;
                playerScript.GetComponent<UISelect>().itemImage[flareNum].GetComponent<Image>().color = flareFlash;
            }
                
        }
        else if (flareTimer < 0.0f)
        {
            // A frame can push the timer below zero; this resets it to exactly 2.0 so the flare
            // gun can fire again, and shows its icon again.
            flareTimer = 2.0f;
            flareFlash.a = 255;
            playerScript.GetComponent<UISelect>().itemImage[flareNum].GetComponent<Image>().color = flareFlash;
        }


        if (placeCampfire != null && healing == true)
        {
            // The player warms up while inside the square reaching 4 units from the fire on each
            // axis, edges excluded, and while coldLevel is above zero; 0.5 is removed per frame,
            // so the rate depends on frame rate.
            if (playerScript.transform.position.x > placeCampfire.transform.position.x - 4.0f && playerScript.transform.position.x < placeCampfire.transform.position.x + 4.0f && playerScript.transform.position.y > placeCampfire.transform.position.y - 4.0f && playerScript.transform.position.y < placeCampfire.transform.position.y + 4.0f && playerScript.GetComponent<ColdMeter>().coldLevel > 0.0f)
            {
                    playerScript.gameObject.GetComponent<ColdMeter>().coldLevel -= 0.5f;
            }
        }


    }


    /// <summary>
    /// Returns the direction from a to b in degrees, from -180 to 180, counter-clockwise from the
    /// positive x axis; a = (0,0) and b = (1,1) give 45.
    /// </summary>
    float Angle(Vector3 a, Vector3 b)
    {
        return Mathf.Atan2(b.y - a.y, b.x - a.x) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// Stops the dynamite, makes it static so nothing pushes it, plays the explosion, triples its
    /// thrown scale to 6 and enables its circle collider. Resetting expTimer to 1.5 lets the next
    /// dynamite be thrown, and the object is removed one second later.
    /// </summary>
    void Explode()
    {
        throwDynamite.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        throwDynamite.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        throwDynamite.GetComponent<Animator>().SetBool("exploding", true);
        throwDynamite.transform.localScale = new Vector3(6.0f, 6.0f, 6.0f);
        throwDynamite.GetComponent<CircleCollider2D>().enabled = true;
        expTimer = 1.5f;
        Destroy(throwDynamite, 1.0f);
    }

}
