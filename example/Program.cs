// The host example: it does the engine's part on the stand-in in stubs/UnityEngine. It builds the four
// scenes, feeds keyboard and mouse from typed lines, runs the frames and prints what the screen would show.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Scene builders must be registered before the first load, because LoadScene throws for a
        // name that has no builder.
        Register();
        // With no argument the game opens on the main menu. Any other argument must be one of the
        // four registered names.
        Start(args.Length > 0 ? args[0] : "Main Menu");
        string line;
        // Reads one command per line until input ends or a script sets Application.quit. Frames
        // run only when a command asks for them.
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
        // Prints "quit" only when a script ended the game, not when the input ran out.
        if (Application.quit)
        {
            Console.WriteLine("quit");
        }
    }

    public static void Register()
    {
        // These sizes set the camera's aspect. At orthographicSize 14 the view is 28 units tall
        // and 28 * 1000 / 700 = 40 units wide.
        Screen.width = 1000;
        Screen.height = 700;
        SceneManager.builders["Main Menu"] = Menu;
        // The instructions scene is built by the same builder as the menu, so it has the same
        // objects and buttons.
        SceneManager.builders["Instructions"] = Menu;
        SceneManager.builders["Intro"] = Intro;
        SceneManager.builders["Level1"] = Level1;
    }

    // Loads the scene and runs its first frame, so that its scripts have started.
    public static void Start(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.RunFrame();
    }

    public static void Command(string line)
    {
        // A blank line gives no words, so FirstOrDefault yields null and the null case ignores the
        // line.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "hold":
                // Key names go into a set, so holding a key twice or releasing a key that is not
                // held changes nothing.
                Input.keys.UnionWith(words.Skip(1));
                break;
            case "release":
                Input.keys.ExceptWith(words.Skip(1));
                break;
            // Worked example with the Level1 camera at (0, 20) and size 14: "mouse 10 20" gives
            // viewport (0.75, 0.5), so pixels (750, 350). The pixel stays fixed afterwards, so if
            // the camera moves, the pointer lands on a different world point. Too few words
            // throws.
            case "mouse":
                // The pointer over a world point, as the camera sees it now.
                Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(float.Parse(words[1]), float.Parse(words[2])));
                break;
            case "press":
                // Nothing runs until a later command runs a frame. That first frame sees the
                // button go down.
                Input.mouseButton = true;
                break;
            case "lift":
                Input.mouseButton = false;
                break;
            // Runs exactly one frame with the button down, so GetMouseButtonDown is true once. The
            // release is seen in the next frame that runs.
            case "click":
                Input.mouseButton = true;
                Engine.RunFrame();
                Input.mouseButton = false;
                break;
            case "button":
                // Calls the button's listeners at once, without running a frame. An unknown or
                // inactive name makes Find return null, and the call then throws.
                GameObject.Find(words[1]).GetComponent<Button>().onClick.Invoke();
                break;
            case "wait":
                // Each frame advances Time.time by 1/60 s, so "wait 60" is one second. The loop
                // stops early once a script asks to quit.
                for (int i = 0; i < int.Parse(words[1]) && !Application.quit; i++)
                {
                    Engine.RunFrame();
                }
                break;
            case "show":
                Show();
                break;
            case null:
                break;
            default:
                Console.WriteLine("unknown: " + line);
                break;
        }
    }

    static void Show()
    {
        // Time.time is never reset on a load, so this is the game time since the program began,
        // not since the scene loaded.
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + " time " + Time.time.ToString("F2"));
        // The fader is kept across scene loads, so its colour, with the alpha rising and then
        // falling, shows on both sides of the load.
        foreach (AutoFade fade in UnityEngine.Object.FindObjectsOfType<AutoFade>())
        {
            Console.WriteLine("fade " + fade.color);
        }
        GameObject player = GameObject.Find("Player");
        // The menu and intro builders make no Player, so only the scene line and any fades are
        // printed there.
        if (player == null)
        {
            return;
        }
        ColdMeter cold = player.GetComponent<ColdMeter>();
        GustWave wave = player.GetComponent<GustWave>();
        UISelect select = player.GetComponent<UISelect>();
        GameObject hand = player.GetComponent<Movement>().hand;
        Armor armor = player.GetComponent<Armor>();
        // The casts to Vector2 drop z, so x and y print with two decimals.
        Console.WriteLine("player " + (Vector2)player.transform.position + " camera " + (Vector2)Camera.main.transform.position);
        Console.WriteLine("cold " + cold.coldLevel + " meter " + cold.img.sprite);
        Console.WriteLine(wave.txt.text + " gustLeft " + wave.gustLeft);
        string slots = "";
        // select.item counts from 1. With item 2 and items [Flare Gun, null, null], the line reads
        // "slots Flare Gun [-] -". The null test uses the overloaded ==, so a destroyed item also
        // shows as -.
        for (int i = 0; i < 3; i++)
        {
            GameObject item = hand.GetComponent<ShootandAngle>().items[i];
            string name = item == null ? "-" : item.tag;
            slots += i == select.item - 1 ? " [" + name + "]" : " " + name;
        }
        // The ?. operator tests plain C# null, not the overloaded ==, so only a missing sprite
        // prints -.
        Console.WriteLine("slots" + slots + " hand " + (hand.GetComponent<SpriteRenderer>().sprite?.name ?? "-"));
        // string.Join prints a null sprite as an empty entry and every other sprite by its name.
        Console.WriteLine("armor " + string.Join(", ", armor.armorImage.Select(i => i.sprite)) + " armorNum " + armor.armorNum);
        // Only active scene objects are listed, so prefab assets never appear. The Flame child
        // also shows while it is active, because its tag is Flamethrower.
        foreach (GameObject obj in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            if (obj.tag != "Untagged" && obj.tag != "Player" && obj.tag != "MainCamera")
            {
                // Chaser health wins when an object has both scripts. An object with neither
                // script prints no health.
                string health = obj.GetComponent<Chaser>() != null ? " health " + obj.GetComponent<Chaser>().health
                    : obj.GetComponent<Shooter>() != null ? " health " + obj.GetComponent<Shooter>().health : "";
                Console.WriteLine(obj.tag + " " + (Vector2)obj.transform.position + health);
            }
        }
    }

    static void Menu()
    {
        // These object names are the ones the "button" command looks up, such as "button Play".
        Buttons buttons = new GameObject("Canvas").AddComponent<Buttons>();
        buttons.m_playButton = new GameObject("Play").AddComponent<Button>();
        buttons.m_exitButton = new GameObject("Exit").AddComponent<Button>();
        buttons.m_intsButton = new GameObject("Instructions").AddComponent<Button>();
        buttons.m_menu = new GameObject("Menu").AddComponent<Button>();
        new GameObject("Escape").AddComponent<EscapeGame>();
    }

    static void Intro()
    {
        new GameObject("Intro").AddComponent<nextLevel>();
        new GameObject("Escape").AddComponent<EscapeGame>();
    }

    /// <summary>
    /// Prefabs are made with CreateAsset, so they stay out of the scene and never update or
    /// collide. Only their clones do.
    /// </summary>
    static void Level1()
    {
        // Prefabs
        GameObject enemyBullet = Body(GameObject.CreateAsset("EnemyBullet"), true, 0.5f);
        enemyBullet.AddComponent<Rigidbody2D>();
        GameObject bullet = Body(GameObject.CreateAsset("Bullet"), false, 0.5f);
        bullet.AddComponent<Rigidbody2D>();
        GameObject chaser = Enemy("Chaser");
        chaser.AddComponent<Chaser>();
        GameObject shooter = Enemy("Shooter");
        Shooter thrower = shooter.AddComponent<Shooter>();
        thrower.bulletPrefab = enemyBullet;
        // bulletSpeed is a private field of Shooter, so it is set by reflection. The player's hand
        // gets 10 further down.
        Serialized(thrower, "bulletSpeed", 5f);
        GameObject cube = Body(GameObject.CreateAsset("IceSlider"), false, 1);
        cube.AddComponent<Rigidbody2D>();
        IceSlider slider = cube.AddComponent<IceSlider>();
        slider.spriteRenderer = cube.GetComponent<SpriteRenderer>();
        string[] sides = { "down-left", "down-right", "up-right", "up-left" };
        for (int i = 0; i < 4; i++)
        {
            slider.side[i] = Art("ice cube " + sides[i]);
        }
        GameObject deathEffect = GameObject.CreateAsset("Death Effect");
        GameObject flareGun = Body(GameObject.CreateAsset("Flare Gun"), true, 1);
        GameObject flamethrower = Body(GameObject.CreateAsset("Flamethrower"), true, 1);
        GameObject campfire = Body(GameObject.CreateAsset("Campfire"), true, 1);
        campfire.AddComponent<Animator>();
        GameObject cocoa = Body(GameObject.CreateAsset("cocoa"), true, 1);
        GameObject dynamite = Body(GameObject.CreateAsset("Dynamite"), true, 1);
        dynamite.AddComponent<Rigidbody2D>();
        dynamite.AddComponent<Animator>();
        dynamite.AddComponent<CircleCollider2D>().enabled = false;

        // Camera, map and HUD
        GameObject player = new GameObject("Player");
        GameObject view = new GameObject("Main Camera");
        view.tag = "MainCamera";
        // The camera starts over the player's start point (0, 20), pulled back along z.
        view.transform.position = new Vector3(0, 20, -10);
        view.AddComponent<Camera>().orthographicSize = 14;
        view.AddComponent<CameraController>().player = player;
        GustSpawner spawner = view.AddComponent<GustSpawner>();
        spawner.chaserPrefab = chaser;
        spawner.shooterPrefab = shooter;
        spawner.cubePrefab = cube;
        // Both spawners clone the same ice cube prefab.
        view.AddComponent<IceSliderSpawner>().cubePrefab = cube;
        view.AddComponent<EscapeGame>();
        GameObject ground = new GameObject("Tilemap");
        MapMaker map = ground.AddComponent<MapMaker>();
        map.tileMap = ground.AddComponent<Tilemap>();
        for (int i = 0; i < 4; i++)
        {
            map.tiles[i] = new Tile { name = "ground " + i };
        }
        Text level = new GameObject("Level").AddComponent<Text>();

        // Player, hand and flame
        player.tag = "Player";
        player.transform.position = new Vector3(0, 20);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        GameObject hand = new GameObject("Hand");
        // As a child, the hand is shifted by the same amount whenever the player's position is
        // set. Here that keeps it 1 unit to the right of the player.
        hand.transform.parent = player.transform;
        hand.transform.position = new Vector3(1, 20);
        hand.AddComponent<SpriteRenderer>();
        GameObject flameObject = new GameObject("Flame");
        flameObject.tag = "Flamethrower";
        flameObject.transform.parent = hand.transform;
        // The flame starts at the hand and, as the hand's child, follows it and so follows the
        // player.
        flameObject.transform.position = hand.transform.position;
        ParticleSystem flame = flameObject.AddComponent<ParticleSystem>();
        flame.range = 6;
        Movement movement = player.AddComponent<Movement>();
        movement.hand = hand;
        movement.FlareGun = flareGun;
        movement.Flamethrower = flamethrower;
        movement.campFire = campfire;
        movement.cocoa = cocoa;
        movement.dynamite = dynamite;
        UISelect select = player.AddComponent<UISelect>();
        select.selected = Art("selected slot");
        select.notSelected = Art("slot");
        for (int i = 0; i < 3; i++)
        {
            select.items[i] = Icon("Slot " + (i + 1));
            select.itemImage[i] = Icon("Item " + (i + 1));
            // The item icons start fully transparent: white with alpha 0.
            select.itemImage[i].color = new Color(1, 1, 1, 0);
        }
        ColdMeter cold = player.AddComponent<ColdMeter>();
        cold.img = Icon("Cold Meter");
        // Sprites meter 0 to meter 22 fill the meter's 23 entries in order.
        for (int i = 0; i < 23; i++)
        {
            cold.meter[i] = Art("meter " + i);
        }
        cold.prefab = deathEffect;
        cold.dmgAudio = new AudioClip { name = "hit" };
        player.AddComponent<GustWave>().txt = level;
        LootDrop loot = player.AddComponent<LootDrop>();
        GameObject[] pool = { flareGun, campfire, flamethrower, cocoa };
        // The four pickups fill itemPool 0 to 3 in this order. The five armor pieces follow at 4
        // to 8.
        pool.CopyTo(loot.itemPool, 0);
        Armor armor = player.AddComponent<Armor>();
        string[] pieces = { "boots", "hat", "jacket", "gloves", "scarf" };
        for (int i = 0; i < 5; i++)
        {
            armor.armorImage[i] = Icon("Armor " + (i + 1));
            armor.noArmor[i] = Art("no " + pieces[i]);
            armor.equipArmor[i] = Art(pieces[i]);
            loot.itemPool[4 + i] = Body(GameObject.CreateAsset(pieces[i]), true, 1);
            // Body tagged each armor pickup by its name, so it is retagged Armor here. Its sprite
            // becomes the same Sprite object as the equipped piece's.
            loot.itemPool[4 + i].tag = "Armor";
            loot.itemPool[4 + i].GetComponent<SpriteRenderer>().sprite = armor.equipArmor[i];
        }
        ShootandAngle aim = hand.AddComponent<ShootandAngle>();
        aim.player = player.transform;
        aim.bulletPrefab = bullet;
        Serialized(aim, "bulletSpeed", 10f);
        aim.playerScript = player;
        aim.flame = flame;
        aim.flameObject = flameObject;

        // A chest and a dynamite near the start, and the boss far off
        GameObject chest = Body(new GameObject("Chest"), true, 1);
        // The chest is a scene object, not a prefab, placed 5 units to the right of the player.
        chest.transform.position = new Vector3(5, 20);
        chest.AddComponent<Animator>();
        // A dynamite clone placed 5 units to the left of the player.
        UnityEngine.Object.Instantiate(dynamite, new Vector3(-5, 20), Quaternion.identity);
        GameObject boss = UnityEngine.Object.Instantiate(chaser, new Vector3(60, 80), Quaternion.identity);
        // The chaser prefab is never given a player, so this clone gets one here. The biggest
        // script goes on this clone only.
        boss.GetComponent<Chaser>().player = player;
        boss.AddComponent<biggest>();
    }

    // A tagged object, named as its tag, with its sprite and a box collider.
    static GameObject Body(GameObject obj, bool trigger, float size)
    {
        // Every body is tagged with its own name, so Show prints it under that name, for example
        // Flare Gun.
        obj.tag = obj.name;
        obj.AddComponent<SpriteRenderer>().sprite = Art(obj.name);
        BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
        box.isTrigger = trigger;
        // size is the side of a square collider, in world units.
        box.size = new Vector2(size, size);
        return obj;
    }

    static GameObject Enemy(string tag)
    {
        GameObject enemy = Body(GameObject.CreateAsset(tag), false, 1);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Animator>();
        return enemy;
    }

    static Sprite Art(string name)
    {
        // Each call makes a new Sprite. Two calls with the same name give different objects that
        // print alike.
        return new Sprite { name = name };
    }

    static Image Icon(string name)
    {
        // Each icon is an untagged scene object, so Show's object list skips it.
        return new GameObject(name).AddComponent<Image>();
    }

    // A private [SerializeField], set as the scene file would set it.
    static void Serialized(object script, string field, object value)
    {
        // GetField with these flags finds only a private field declared on the script's own class.
        // An unknown name gives null, and SetValue then throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
