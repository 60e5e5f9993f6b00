/*
 * Each test pins down one rule the job tests rest on, reading the outcome from scene objects and
 * counters after a set number of frames. All start from Calm except the fade test, which starts
 * from the main menu.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : GameTest
{
    [Fact]
    public void SecondLoadLevelDuringAFadeDoesNothing()
    {
        Load("Main Menu");
        // Both buttons act before any frame passes, yet only one fade is made, and it still goes
        // to Intro, the first request.
        Run("button Play");
        Run("button Instructions");
        Assert.Single(Object.FindObjectsOfType<AutoFade>());
        FadeTo("Intro", 0, 0, 1, 180);
    }

    [Fact]
    public void EnemyBulletColdRisesEveryFiveLevels()
    {
        Calm();
        ColdMeter cold = Player.GetComponent<ColdMeter>();
        GameObject snowball = Get<GustSpawner>().shooterPrefab.GetComponent<Shooter>().bulletPrefab;
        // The damage fits 50 plus 100 for each full five levels. Level 4 gives 50, level 5 gives
        // 150, and level 12, with two full fives, gives 250.
        foreach ((int level, float damage) in new[] { (4, 50f), (5, 150f), (12, 250f) })
        {
            Player.GetComponent<GustWave>().gustLevel = level;
            cold.coldLevel = 0;
            Spawn(snowball, 0, 20);
            Run("wait 1");
            Assert.Equal(damage, cold.coldLevel);
        }
    }

    [Fact]
    public void ChestAlwaysGivesOneItemAndUniqueItemsOnlyOnce()
    {
        Calm();
        LootDrop loot = Player.GetComponent<LootDrop>();
        GameObject chest = GameObject.Find("Chest");
        (int roll, string item)[] table = { (0, "Flare Gun"), (1, "Campfire"), (2, "Flamethrower"), (2, "cocoa"), (3, "cocoa"), (4, "boots"), (4, "cocoa"), (8, "scarf"), (8, "cocoa") };
        foreach ((int roll, string item) in table)
        {
            NextRoll(9, roll);
            Assert.Equal(item, Added(() => loot.chest(chest)).name);
        }
        // The flamethrower given by a chest no longer drops from enemies.
        NextRoll(101, 10);
        Assert.Null(Added(() => loot.Drop(chest)));
    }

    [Fact]
    public void FlameCostsOneHealthAParticleThroughTriggers()
    {
        Calm();
        PickUp(Player.GetComponent<Movement>().Flamethrower);
        GameObject chaser = Spawn(Get<GustSpawner>().chaserPrefab, 6, 20);
        // Emit skips trigger colliders on the flame's line, so the flame reaches the chaser. Three
        // pressed frames take its health from 500 to 470, one point for each of thirty particles.
        Run("mouse 6 20");
        Run("press");
        Run("wait 3");
        Run("lift");
        Run("wait 3");
        Assert.Equal(470, chaser.GetComponent<Chaser>().health);
    }

    [Fact]
    public void CampfireWarmsNearbyForFifteenSecondsOneAtATime()
    {
        Calm();
        ColdMeter cold = Player.GetComponent<ColdMeter>();
        Movement movement = Player.GetComponent<Movement>();
        cold.coldLevel = 100;
        PickUp(movement.campFire);
        // The fire lands at the pointer, (2, 21), and uses up slot 0. Within nine frames it takes
        // cold from 100 to 95 for the player beside it.
        Run("mouse 2 21");
        Run("click");
        GameObject fire = Assert.Single(Tagged("Campfire"));
        Assert.Equal(2, fire.transform.position.x, 3);
        Assert.Equal(21, fire.transform.position.y, 3);
        Assert.True(fire.GetComponent<Animator>().GetBool("IsActive"));
        Assert.Null(movement.hand.GetComponent<ShootandAngle>().items[0]);
        Run("wait 9");
        Assert.Equal(95, cold.coldLevel);
        // Five units away, the player gets no warmth.
        Player.transform.position = new Vector3(7, 20);
        Run("wait 9");
        Assert.Equal(95, cold.coldLevel);
        // Placing a second fire removes the first, so only one burns at a time.
        PickUp(movement.campFire);
        Run("click");
        Run("wait 1");
        Assert.True(fire == null);
        fire = Assert.Single(Tagged("Campfire"));
        // The new fire is still there about 898 frames after placing and gone by 901, the 15 s at
        // sixty frames a second.
        Run("wait 897");
        Assert.NotNull(Tagged("Campfire")[0]);
        Run("wait 3");
        Assert.Empty(Tagged("Campfire"));
    }

    [Fact]
    public void CocoaLowersColdBy200NotBelowZero()
    {
        Calm();
        ColdMeter cold = Player.GetComponent<ColdMeter>();
        // Each cocoa takes 200 off: 300 goes to 100, and 100 stops at 0 rather than -100. The used
        // cup leaves the hand empty.
        cold.coldLevel = 300;
        PickUp(Player.GetComponent<Movement>().cocoa);
        Run("click");
        Assert.Equal(100, cold.coldLevel);
        PickUp(Player.GetComponent<Movement>().cocoa);
        Run("click");
        Assert.Equal(0, cold.coldLevel);
        Assert.Null(Player.GetComponent<Movement>().hand.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void DynamiteFliesThenExplodesAfterOneAndAHalfSeconds()
    {
        Calm();
        PickUp(Player.GetComponent<Movement>().dynamite);
        // The pointer at (10, 20) is straight right of the player, and the stick flies at speed 5
        // and scale 2.
        Run("mouse 10 20");
        Run("wait 1");
        GameObject dynamite = Added(() => Run("click"));
        Assert.Equal(new Vector2(5, 0), dynamite.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(new Vector3(2, 2, 2), dynamite.transform.localScale);
        // A second dynamite waits in its slot while the first is in flight.
        Run("wait 30");
        PickUp(Player.GetComponent<Movement>().dynamite);
        // A second stick picked up while the first is in flight cannot be thrown, and it stays in
        // slot 0.
        Assert.Null(Added(() => Run("click")));
        Assert.NotNull(Player.GetComponent<Movement>().hand.GetComponent<ShootandAngle>().items[0]);
        Run("wait 57");
        // The blast starts about 1.5 s after the throw. It grows the stick to scale 6 with its
        // circle collider on and holds it in place, and the object is gone about 62 frames later.
        Assert.False(dynamite.GetComponent<Animator>().GetBool("exploding"));
        Run("wait 2");
        Assert.True(dynamite.GetComponent<Animator>().GetBool("exploding"));
        Assert.Equal(new Vector3(6, 6, 6), dynamite.transform.localScale);
        Assert.True(dynamite.GetComponent<CircleCollider2D>().enabled);
        Vector3 blast = dynamite.transform.position;
        Run("wait 30");
        Assert.Equal(blast, dynamite.transform.position);
        Run("wait 32");
        Assert.True(dynamite == null);
    }
}
