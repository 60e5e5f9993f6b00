using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

//Cold Bar used for tracking temperature to keep the player warm or dead
public class ColdMeter : MonoBehaviour
{
    public Image img;
    public float coldLevel;
    public AudioSource dmgSource;
    public AudioClip dmgAudio;

    // reference to the game object we want to spawn.
    public GameObject prefab;
    public Sprite[] meter = new Sprite[23];
    private float timer = 0.0f;         //set our timer to zero
    private float nextTime;
    private bool dead;

  void Start()
  {
    // This replaces any Inspector value, so the AudioSource must be on this same object.
    dmgSource = gameObject.GetComponent<AudioSource>();
  }

    void Update()
    {
        // updating the cold bar to be more frigid or heated
        if(coldLevel <= 2200){
            // Each 100 of cold moves one sprite along. coldLevel 1550 shows meter[15] and 2200
            // shows meter[22], so meter needs 23 entries.
            img.sprite = meter[(int)coldLevel/100];
        }else{
            img.sprite = meter[22];
        }

        // checking if the player has died and being
        if (coldLevel >= 2200){
            //creating our transition animation before moving to the main menu upon having died
            timer += Time.deltaTime;
            // The death effect spawns once, not every frame of the fade.
            if (!dead){
                dead = true;
                spawnDeath();
            }
            if (timer > nextTime) {
            timer = 0.0f;
            AutoFade.LoadLevel("Main Menu", 3, 1, Color.cyan); }
        }
    }

    // when the player is hit with a bullet or flamethrower they increase in "heat" 
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("EnemyBullet")){
            // Bullet damage rises by 100 every five gust levels through integer division. Level 4
            // gives 50, level 5 gives 150, level 12 gives 250.
            DmgPlayer(50 + 100*(GetComponent<GustWave>().gustLevel/5));
            Destroy(collision.gameObject);
        }
    }

    // trigger spawning of their animations and the upping of their individual heat meters
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Touching an enemy costs that enemy its life. The player takes its playerDmg, and it is
        // counted off the wave, drops loot and is removed.
        if (collision.gameObject.CompareTag("Chaser") || collision.gameObject.CompareTag("Shooter") || collision.gameObject.CompareTag("IceSlider")){
            DmgPlayer(collision.gameObject);
            GetComponent<GustWave>().gustLeft--;
            GetComponent<LootDrop>().Drop(collision.gameObject);
            Destroy(collision.gameObject);
        }
    }

    //spawn particle effects when the player dies
    void spawnDeath()
    {
        // Instantiate at the player's position and zero rotation.
        Instantiate(prefab, transform.position, Quaternion.identity);
    }

    // to inherit the specifc damage associated with the enemies object type
    void DmgPlayer(GameObject e)
    {
        if(e.CompareTag("Chaser")){
            coldLevel += e.GetComponent<Chaser>().playerDmg;
        }else if(e.CompareTag("Shooter")){
            coldLevel += e.GetComponent<Shooter>().playerDmg;
        }else if(e.CompareTag("IceSlider")){
            coldLevel += e.GetComponent<IceSlider>().playerDmg;
        }
        dmgSource.PlayOneShot(dmgAudio);
    }

    /// <summary>
    /// Overload for fixed amounts such as enemy bullets. Both overloads play the hit sound.
    /// </summary>
    void DmgPlayer(float dmg)
    {
        coldLevel += dmg;
        dmgSource.PlayOneShot(dmgAudio);
    }
}
