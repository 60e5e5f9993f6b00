using UnityEngine;

//One of the gust enemy types; chases the player following with a locked heading
public class Chaser : MonoBehaviour
{
    public GameObject player;

    private float moveHori;
    private float moveVert;
    private Rigidbody2D enemy;
    private float angle;

    private Vector2 enemyPos;
    private Vector2 playerPos;

    public float speed = 1f;

    public float playerDmg = 150f;
    public float health = 500f;

    // Start is called before the first frame update
    void Start()
    {
        enemy = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Death is handled on the first Update after health reaches zero or less. The wave count
        // drops by one, loot is dropped, and the object is destroyed.
        if(!IsDead()){
            enemyPos = Camera.main.WorldToViewportPoint(this.transform.position);
            playerPos = Camera.main.WorldToViewportPoint(player.transform.position);

            // Angle is taken between viewport positions. 0 degrees faces +x and 90 faces +y.
            angle = Angle(enemyPos, playerPos);
            MoveIfInRange();
        }else{
            player.GetComponent<GustWave>().gustLeft--;
            player.GetComponent<LootDrop>().Drop(this.gameObject);
            Destroy(this.gameObject);
        }
        
        if(transform.position.x > player.transform.position.x){
            GetComponent<Animator>().SetBool("right", true);
            GetComponent<Animator>().SetBool("left", false);
        }else{
            GetComponent<Animator>().SetBool("right", false);
            GetComponent<Animator>().SetBool("left", true);
        }
    }

    
    // Analyses health to see if it's dead
    private bool IsDead(){
        if(health <= 0){
            return true;
        }
        return false;
    }

    // Direction of player is always chased by this enemy and speed of this enemy is returned in velocity vector
    private void MoveIfInRange(){
        // Rotation and velocity are recomputed every frame, so the chaser steers at constant speed
        // toward the player's current position.
        transform.rotation = Quaternion.Euler(0, 0, angle);
        moveHori = player.transform.position.x - transform.position.x;
        moveVert = player.transform.position.y - transform.position.y;
        enemy.velocity = new Vector2(moveHori, moveVert).normalized * speed;
    }

    // Collision with a particle or projectile
    void OnCollisionEnter2D(Collision2D collision){
        // Colliding projectiles are destroyed after dealing damage. Particle hits below only deal
        // damage.
        if(collision.gameObject.CompareTag("Bullet") || collision.gameObject.CompareTag("Flamethrower")){
            DmgEnemy(collision.gameObject);
            Destroy(collision.gameObject);
        }
    }

    void OnParticleCollision(GameObject collision){
        if(collision.CompareTag("Bullet") || collision.CompareTag("Flamethrower")){
            DmgEnemy(collision);
        }
    }

    // Damage is accucalted  to health per particle or projectile collision
    void DmgEnemy(GameObject e){
        // A bullet removes 200, so the default 500 health takes three hits (500, 300, 100, -100).
        // Each flamethrower hit removes 1.
        if(e.CompareTag("Bullet")){
            health -= 200;
        }else if(e.CompareTag("Flamethrower")){
            health -= 1;
        }
    }
    
    float Angle(Vector2 a, Vector2 b) {
        // Degrees from a to b; with b directly above a, Atan2(1, 0) gives 90.
        return Mathf.Atan2(b.y - a.y, b.x - a.x) * Mathf.Rad2Deg;
    }

    float Hypot(Vector3 a, Vector3 b) {
        return Mathf.Sqrt(Mathf.Pow(b.x - a.x, 2) + Mathf.Pow(b.y - a.y, 2));
    }
}
