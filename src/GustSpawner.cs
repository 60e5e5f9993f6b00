using UnityEngine;

//Handle spawning of enemies and handling of power-ups per each level
public class GustSpawner : MonoBehaviour
{
    private float x;
    private float y;

    public GameObject chaserPrefab;
    private GameObject chaser;

    public GameObject shooterPrefab;
    private GameObject shooter;

    public GameObject cubePrefab;

    private float timer;
    private float lastSpawnSecond;

    private int iceRate;
    private int reducedLevel;

    private float healthIncrease;
    private float damageIncrease;
    private float speedIncrease;

    private float chaserH;
    private float chaserD;
    private float chaserS;

    private float shooterH;
    private float shooterD;
    private float shooterS;

    //used for changing the waves of the enemy spawns
    private int [] mod = new int [] {6, 3, 2, 1};

    //set the base stats to the starting positions and have each set to be a base enemy prefab
    void Start()
    {
        // Writes to the prefabs, so every later Instantiate carries the player reference. This
        // object must also have a CameraController.
        chaserPrefab.GetComponent<Chaser>().player = GetComponent<CameraController>().player;
        shooterPrefab.GetComponent<Shooter>().player= GetComponent<CameraController>().player;
        cubePrefab.GetComponent<IceSlider>().player = GetComponent<CameraController>().player;
        lastSpawnSecond = 0;
        timer = 0;
        iceRate = 5;

        healthIncrease = 100;
        damageIncrease = 100;
        speedIncrease = 1;

        // Base stats are read from the prefabs once. Upgrades change only these copies, which are
        // then written onto each new spawn.
        chaserH = chaserPrefab.GetComponent<Chaser>().health;
        chaserD = chaserPrefab.GetComponent<Chaser>().playerDmg;
        chaserS = chaserPrefab.GetComponent<Chaser>().speed;

        shooterH = shooterPrefab.GetComponent<Shooter>().health;
        shooterD = shooterPrefab.GetComponent<Shooter>().playerDmg;
        shooterS = shooterPrefab.GetComponent<Shooter>().speed;

        // reducedLevel is the position within a five-level cycle, starting from the player's
        // current gust level.
        reducedLevel = GetComponent<CameraController>().player.GetComponent<GustWave>().gustLevel;
    }

    // Update is called per frame
    void Update()
    {
        // timer starts at 0, so the first Update raises the level immediately, then again every 30
        // seconds.
        if(timer <= Time.time){
            GetComponent<CameraController>().player.GetComponent<GustWave>().gustLevel += 1;
            reducedLevel += 1;
            timer = Time.time + 30;     //The waves increase in difficulty per thirty seconds
        }
        SpawnWave(GetComponent<CameraController>().player.GetComponent<GustWave>().gustLevel);
    }
    
    // Used for increasing difficulty after the 5th gust and new cycle
    private void UpgradeGust(){
        if(iceRate != 4){
            iceRate += 1;
        }
        // Each completed cycle adds 100 damage, 100 health and 1 speed to chasers and shooters.
        // Enemies already spawned keep their old stats.
        IncreaseGustDamage();
        IncreaseGustHealth();
        IncreaseGustSpeed();
    }

    private void IncreaseGustDamage(){
        chaserD += damageIncrease;
        shooterD += damageIncrease;
    }

    private void IncreaseGustSpeed(){
        chaserS += speedIncrease;
        shooterS += speedIncrease;
    }

    private void IncreaseGustHealth(){
        chaserH += healthIncrease;
        shooterH += healthIncrease;
    }

    // Spawning allows for atleast one enemy to spawn every second in increments of 6, 3, 2, 1
    // Every fifth gust a cycle ends and begins again at the beginning of gust.
    // Difficulty is increased with ice cube enemies
    private void SpawnWave(int gustLevel){
        if (timer >= Time.time){
            // Level 6 wraps to 1 and upgrades the stats. This keeps reducedLevel within 1..5, so
            // mod[reducedLevel-1] stays in range.
            if(reducedLevel > 5){
                reducedLevel = 1;
                UpgradeGust();
            }
            // Levels 1 to 4 spawn one chaser or shooter whenever the whole second is a multiple of
            // mod. That is every 6 s, then 3 s, 2 s, then each second. lastSpawnSecond allows one
            // spawn per second across frames.
            if(reducedLevel % 5 != 0 && (int)Time.time % mod[reducedLevel-1] == 0 && (int)Time.time != lastSpawnSecond){
                if(FlipCoin()){
                    CreateRandomChaser();
                }else{
                    CreateRandomShooter();
                }
                lastSpawnSecond = (int) Time.time;
            }else if(reducedLevel % 5 == 0 && (int)Time.time != lastSpawnSecond){
                for(int i = 0; i < iceRate; i++){
                     GetComponent<IceSliderSpawner>().CreateRandomIceCube();
                }
                lastSpawnSecond = (int) Time.time;
            }
        }
    }

    private bool FlipCoin(){
        float cointoss = Random.Range(0.00f, 1.00f);
        if(cointoss < .5f){
            return false;
        }else{
            return true;
        }
    }

    // Create a random chaser enemy and place outside of the visible game screen
    private void CreateRandomChaser(){
        // Integer Range overloads, so x runs from -110 to 109 and y from 0 to 109. The maximum 110
        // is excluded.
        if(FlipCoin()){
            if(FlipCoin()){
                x = -55*2;
            }else{
                x = 55*2;
            }
            y = Random.Range(0, 55*2);
        }else{
            if(FlipCoin()){
                y = 0;
            }else{
                y = 55*2;
            }
            x = Random.Range(-55*2, 55*2);
        }
        // gustLeft counts live enemies. Each spawn adds one, and each death, contact or slider
        // removal subtracts one.
        GetComponent<CameraController>().player.GetComponent<GustWave>().gustLeft += 1;
        chaser = Instantiate(chaserPrefab);
        // Stats are set straight after Instantiate, before the enemy's first Update runs.
        chaser.GetComponent<Chaser>().health = chaserH;
        chaser.GetComponent<Chaser>().playerDmg = chaserD;
        chaser.GetComponent<Chaser>().speed = chaserS;
        chaser.transform.position = new Vector2(x, y);
    }

    // Create a random shooter enemy and place outside of the visible game screen
    private void CreateRandomShooter(){
        // Shooters appear on a random side: x of -20 or 20, or y of -14 or 14, from this object. The
        // other coordinate comes from float Range around this object.
        if(FlipCoin()){
            if(FlipCoin()){
                x = transform.position.x-20f;
            }else{
                x = transform.position.x+20f;
            }
            y = Random.Range(this.transform.position.y-14f, this.transform.position.y+14f);
        }else{
            if(FlipCoin()){
                y = transform.position.y-14f;
            }else{
                y = transform.position.y+14f;
            }
            x = Random.Range(this.transform.position.x-20f, this.transform.position.x+20f);
        }
        
        GetComponent<CameraController>().player.GetComponent<GustWave>().gustLeft += 1;
        shooter = Instantiate(shooterPrefab);
        shooter.GetComponent<Shooter>().health = shooterH;
        shooter.GetComponent<Shooter>().playerDmg = shooterD;
        shooter.GetComponent<Shooter>().speed = shooterS;
        shooter.transform.position = new Vector2(x, y);
    }
}
