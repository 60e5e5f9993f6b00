using UnityEngine;

//The other primary enemy type; an ice cube that slides until it reaches the player
public class IceSlider : MonoBehaviour
{
    public GameObject player;

    private float moveHori;
    private float moveVert;
    private Rigidbody2D enemy;
    public float speed;

    private Vector2 enemyPos;
    private Vector2 playerPos;

    public float playerDmg = 200f;
    
    private bool checkForPlayer;
    private Vector2 velInit;

    public SpriteRenderer spriteRenderer;
    public Sprite[] side = new Sprite[4];

    // Start is called before the first frame update
    void Start()
    {
        enemy = GetComponent<Rigidbody2D>();
        // Fixed speed, overriding any Inspector or prefab value.
        speed = 8;
        checkForPlayer = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Distances below are in viewport units, where 1 is the full screen width or height. Range
        // therefore follows the view, not world size.
        enemyPos = Camera.main.WorldToViewportPoint(this.transform.position);
        playerPos = Camera.main.WorldToViewportPoint(player.transform.position);

        MoveIfInRange();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void SetSpriteDir(){
        // Purely horizontal or vertical motion matches no case and leaves the sprite unchanged.
        if(moveHori > 0 && moveVert > 0){
            spriteRenderer.sprite = side[2];
        }else if(moveHori < 0 && moveVert > 0){
            spriteRenderer.sprite = side[3];
        }else if(moveHori > 0 && moveVert < 0){
            spriteRenderer.sprite = side[1];
        }else if(moveHori < 0 && moveVert < 0){
            spriteRenderer.sprite = side[0];
        }
    }

    // Direction of travel is gathered from towards the player and velocity is held until the player has been reactched or 
    // is off screen
    private void MoveIfInRange(){
        // Launch happens once, within 1.2 viewport units. Direction is locked toward the player's
        // position at that moment and never re-aimed. Once past the player and more than 0.6
        // away, the cube is removed.
        if(Hypot(enemyPos, playerPos) < 1.2f && !checkForPlayer) {
            checkForPlayer = true;
            moveHori = player.transform.position.x - transform.position.x;
            moveVert = player.transform.position.y - transform.position.y;
            SetSpriteDir();
            enemy.velocity = new Vector2(moveHori, moveVert).normalized * speed;
            velInit = enemy.velocity;
        }else if(Hypot(enemyPos, playerPos) > 0.6f && checkForPlayer && Vector2.Dot(enemy.velocity, player.transform.position - transform.position) < 0 || velInit != enemy.velocity){
            player.GetComponent<GustWave>().gustLeft--;
            Destroy(this.gameObject);
        }
    }
    
    float Angle(Vector2 a, Vector2 b) {
        return Mathf.Atan2(b.y - a.y, b.x - a.x) * Mathf.Rad2Deg;
    }

    float Hypot(Vector3 a, Vector3 b) {
        return Mathf.Sqrt(Mathf.Pow(b.x - a.x, 2) + Mathf.Pow(b.y - a.y, 2));
    }
}
