using UnityEngine;

/// <summary>
/// Enemy that walks toward the player, throws projectiles when close enough, and drops loot when it
/// dies.
/// </summary>
public class Shooter : MonoBehaviour
{
    int counter;
    public GameObject player;
    private Rigidbody2D enemy;
    private bool walking;
    private float moveHori;
    private float moveVert;
    private Vector2 enemyPos;
    private Vector2 playerPos;
    private GameObject bullet;
    public GameObject bulletPrefab;
    public float playerDmg = 50; //Player damage. 
    public float speed = 1; //Enemy speed.
    public float health = 300; //Enemy health.
    [SerializeField] private float bulletSpeed;
    // Start is called before the first frame update
    void Start()
    {
        counter = 0;
        enemy = GetComponent<Rigidbody2D>();
        walking = false;
    }

    // Update is called once per frame
    void Update()
    {
           
            if (!IsDead())
            {
                // Distances use viewport coordinates, so the ranges are fractions of the screen,
                // not world units.
                enemyPos = Camera.main.WorldToViewportPoint(transform.position);
                playerPos = Camera.main.WorldToViewportPoint(player.transform.position);
                MoveIfInRange();
            }
            else
            {
                // Runs in the same frame health reaches zero. The object is then destroyed, so the
                // count and the drop happen once.
                player.GetComponent<GustWave>().gustLeft -= 1;
                player.GetComponent<LootDrop>().Drop(gameObject);
                Destroy(gameObject);
            }
        
       


    }
    bool IsDead()
    {
        if(health <= 0)
            return true;
        return false;
    }
    private void MoveIfInRange()
    {
        // Throws when within 0.45 of the screen and standing still. Once walking it keeps closing
        // in until within 0.3, then stops and can throw again.
        if (Hypot(enemyPos, playerPos) < .45 && !walking)
        { 
            GetComponent<Animator>().SetBool("throwing", true);
            AttemptShoot();
        }
        else
        {
            GetComponent<Animator>().SetBool("throwing", false);
            walking = true;
            if (Hypot(enemyPos, playerPos) < .3)
            {
                enemy.velocity = Vector2.zero;
                walking = false;
            }
            else
            {
                moveHori = player.transform.position.x - transform.position.x;
                moveVert = player.transform.position.y - transform.position.y;
                enemy.velocity = (new Vector2(moveHori, moveVert)).normalized * speed;
            }
        }
    }
    void AttemptShoot()
    {
        // Counts frames, so a throw happens every 101 frames in range, not at a fixed time.
        if (counter == 100)
        {
            bullet = Instantiate(bulletPrefab);
            bullet.transform.position = transform.position;
            bullet.GetComponent<Rigidbody2D>().velocity = new Vector2(player.transform.position.x - transform.position.x, player.transform.position.y - transform.position.y).normalized * bulletSpeed;
            Destroy(bullet, 4.0f);
            counter = 0;
        }
        else
        {
            counter++;
        } 
    }
    //Upon colliding with another object 
    void OnCollisionEnter2D(Collision2D collision)
    {
        //If enemy is hit by a non npc bullet.

        if (collision.gameObject.CompareTag("Bullet") || collision.gameObject.CompareTag("Flamethrower"))
        {
            DmgEnemy(collision.gameObject);
            // A bullet is destroyed on its first hit, so it deals 200 only once.
            Destroy(collision.gameObject);
        }
    }

    //Collision with flamethrower. If a particle collides with enemy, the enemy's health is damaged.
    void OnParticleCollision(GameObject collision)
    {
        //If collided object is a gameobject.
        if (collision.gameObject.CompareTag("Bullet") || collision.gameObject.CompareTag("Flamethrower"))
        {
            // Flame particles are not destroyed, so each particle collision takes 1 health.
            DmgEnemy(collision.gameObject);
        }
    }
    void DmgEnemy(GameObject e)
    {
        //Damage function. Takes in the gameobject in question.
        
        //If enemy is hit by a bullet.
        if (e.CompareTag("Bullet"))
        {
            health -= 200; 
        }
        //If enemy is hit with a flamethrower bullet.
        if (e.CompareTag("Flamethrower"))
        {
            health -= 1;
        }
    }
    float Hypot(Vector3 a, Vector3 b)
    {
        return Mathf.Sqrt(Mathf.Pow(b.x - a.x, 2) + Mathf.Pow(b.y - a.y, 2));
    }

    float Angle(Vector3 a, Vector3 b)
    {
        return Mathf.Atan2(a.y - b.y, a.x - b.x) * Mathf.Rad2Deg;
    }
   
}
