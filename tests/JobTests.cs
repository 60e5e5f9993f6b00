/*
 * Each test loads a scene through the base class, most then drive it with typed commands, and each
 * checks object state, tags, sprites or animator flags. The commands hold and release keys, wait
 * frames, click, move the pointer or press a button. Tests that waves must not disturb start from
 * Calm. There the player stands at (0, 20), as the walking and aiming numbers imply, and the wave
 * counter gustLeft starts at 0. The waits count sixty frames to a second, as the names and counts
 * bear out: a 15 s campfire lasts about 900 frames, and a 1.5 s chest about 90.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Xunit;

// One test a job of ../shared/JOBS.md, in its order.
public class JobTests : GameTest
{
    [Fact]
    public void MenuButtonsFadeToTheirScenesAndExitQuits()
    {
        // FadeTo checks the fade colour, that the scene is unchanged two frames before
        // fadeOutFrames and changed one frame after, and that the fade object is gone 62 frames
        // later. So Play fades blue over about 180 frames, and Instructions and Menu fade white
        // over about 120.
        Load("Main Menu");
        Run("button Play");
        FadeTo("Intro", 0, 0, 1, 180);
        Load("Main Menu");
        Run("button Instructions");
        FadeTo("Instructions", 1, 1, 1, 120);
        Run("button Menu");
        FadeTo("Main Menu", 1, 1, 1, 120);
        // Load resets Application.quit to false, so a true here can only come from this button.
        Run("button Exit");
        Assert.True(Application.quit);
    }

    [Fact]
    public void IntroClickFadesToLevel1()
    {
        Load("Intro");
        // Ten frames without a click must start no fade; only the click does, and it fades black
        // over about 180 frames.
        Run("wait 10");
        Assert.Null(Get<AutoFade>());
        Run("click");
        FadeTo("Level1", 0, 0, 0, 180);
    }

    [Fact]
    public void EscapeQuits()
    {
        Load("Level1");
        // A single frame with escape held is enough to quit.
        Run("hold escape");
        Run("wait 1");
        Assert.True(Application.quit);
    }

    [Fact]
    public void MapFillsFourBandsOfTiles()
    {
        Load("Level1");
        Tilemap map = Get<Tilemap>();
        Tile[] tiles = Get<MapMaker>().tiles;
        // Tiles sit on a 4-unit grid. j runs from -28 to 27, so x spans -112 to 108. Band b covers
        // rows 7b to 7b + 6, so band 0 spans y 0 to 24 and band 3 spans y 84 to 108.
        for (int band = 0; band < 4; band++)
        {
            // Every cell in the band must hold a tile, since a null would throw when OrderBy reads
            // its name.
            Tile[] inBand = Enumerable.Range(-28, 56).SelectMany(j => Enumerable.Range(7 * band, 7).Select(h => map.GetTile(new Vector3Int(j * 4, h * 4, 0)))).ToArray();
            // Bands 0 to 2 mix their own tile with the next one up, and the top band holds only
            // tiles[3]. The comparison sorts by name, so it relies on tiles[band] sorting before
            // tiles[band + 1].
            Tile[] allowed = band == 3 ? new[] { tiles[3] } : new[] { tiles[band], tiles[band + 1] };
            Assert.Equal(allowed, inBand.Distinct().OrderBy(t => t.name));
        }
        // These cells lie just outside the filled area: j = 28 on the right, j = -29 on the left,
        // row 28 above band 3, and x = 1, which is off the 4-unit grid.
        Assert.Null(map.GetTile(new Vector3Int(28 * 4, 0, 0)));
        Assert.Null(map.GetTile(new Vector3Int(-29 * 4, 0, 0)));
        Assert.Null(map.GetTile(new Vector3Int(0, 28 * 4, 0)));
        Assert.Null(map.GetTile(new Vector3Int(1, 0, 0)));
    }

    [Fact]
    public void WalkAtSpeedThreeAndDashOncePerTwoSeconds()
    {
        Calm();
        BoxCollider2D box = Player.GetComponent<BoxCollider2D>();
        // From (0, 20), holding d and w for 61 frames must end at (3, 23). That is 3 units on each
        // axis, so a diagonal walk keeps full speed on both axes rather than 3 along the diagonal.
        Run("hold d w");
        Run("wait 61");
        Assert.Equal(3, Player.transform.position.x, 3);
        Assert.Equal(23, Player.transform.position.y, 3);
        Assert.True(Player.GetComponent<Animator>().GetBool("isMoving"));
        Run("release w");
        Run("hold space");
        // The dash turns the box collider off, and it must be back on within 60 frames.
        Run("wait 1");
        Assert.False(box.enabled);
        Run("wait 59");
        Assert.True(box.enabled);
        // One second: 3 units walked and one push of about 1.5.
        Assert.InRange(Player.transform.position.x - 3, 4.3f, 4.7f);
        // With space still held, no second dash has come 115 frames after the first, but one has
        // by 125 frames, which fits a two-second cooldown.
        Run("wait 55");
        Assert.True(box.enabled);
        Run("wait 10");
        Assert.False(box.enabled);
        Run("release d space");
        // Two frames after the keys are released, the animator must have dropped isMoving.
        Run("wait 2");
        Assert.False(Player.GetComponent<Animator>().GetBool("isMoving"));
    }

    [Fact]
    public void CameraFollowsInsideItsBandsOnly()
    {
        Calm();
        Transform view = Camera.main.transform;
        // After 60 frames walking right, the camera has the player's x, while y stays 20 and z
        // stays -10.
        Run("hold right");
        Run("wait 60");
        Run("release right");
        Assert.Equal(new Vector3(Player.transform.position.x, 20, -10), view.position);
        // Each axis follows only while the player's coordinate lies in that axis's range;
        // otherwise it keeps its last value rather than snapping to an edge. At (90, 50), y
        // follows to 50 while x stays near 3. At (40, 5), x follows and y stays 50. At (-90, 100),
        // neither axis moves.
        Player.transform.position = new Vector3(90, 50);
        Run("wait 1");
        Assert.Equal(50, view.position.y);
        Assert.InRange(view.position.x, 2.9f, 3.1f);
        Player.transform.position = new Vector3(40, 5);
        Run("wait 1");
        Assert.Equal(new Vector3(40, 50, -10), view.position);
        Player.transform.position = new Vector3(-90, 100);
        Run("wait 1");
        Assert.Equal(new Vector3(40, 50, -10), view.position);
    }

    [Fact]
    public void HandAimsAtThePointer()
    {
        Calm();
        // The pointer at (3, 24) lies (3, 4) from the player at (0, 20), a unit step of (0.6,
        // 0.8). So the hand sits 0.6 across and 0.8 up and turns atan2(4, 3) = 53.13 degrees, and
        // a pointer above the player sets faceBackward.
        Run("mouse 3 24");
        Run("wait 2");
        GameObject hand = Player.GetComponent<Movement>().hand;
        Assert.Equal(0.6f, hand.transform.position.x, 3);
        Assert.Equal(20.8f, hand.transform.position.y, 3);
        Assert.Equal(53.13f, hand.transform.rotation.eulerAngles.z, 2);
        Animator animator = Player.GetComponent<Animator>();
        Assert.True(animator.GetBool("faceBackward"));
        // The opposite pointer, (-3, -4) from the player, mirrors the hand to x = -0.6 and flips
        // the facing flags.
        Run("mouse -3 16");
        Run("wait 2");
        Assert.Equal(-0.6f, hand.transform.position.x, 3);
        Assert.True(animator.GetBool("faceForward"));
        Assert.False(animator.GetBool("faceBackward"));
    }

    [Fact]
    public void WavesRiseEveryThirtySecondsAndSpawnFasterThroughTheCycle()
    {
        Load("Level1");
        // The cold meter is turned off so that nothing ends the game during the run through seven
        // levels.
        Player.GetComponent<ColdMeter>().enabled = false;
        Player.transform.position = new Vector3(60, 50);
        Run("wait 1");
        GustWave wave = Player.GetComponent<GustWave>();
        // The seed fixes the spawners' rolls, so the counts below repeat from run to run.
        Random.InitState(3);
        int[] enemies = new int[8];
        int[] cubes = new int[8];
        // Enemies present before the loop are marked as seen. Below, seen.Add is true only the
        // first time an object appears, so each spawned enemy or cube is counted once, under the
        // level current when it is first found.
        HashSet<GameObject> seen = new HashSet<GameObject>(Tagged("Chaser").Concat(Tagged("Shooter")));
        while (wave.gustLevel < 7)
        {
            // The HUD shows the level that the frame began with.
            string shown = "Lvl: " + wave.gustLevel;
            Run("wait 1");
            Assert.Equal(shown, wave.txt.text);
            foreach (GameObject enemy in Tagged("Chaser").Concat(Tagged("Shooter")).Concat(Tagged("IceSlider")).Where(seen.Add))
            {
                if (enemy.CompareTag("IceSlider"))
                {
                    cubes[wave.gustLevel]++;
                    continue;
                }
                enemies[wave.gustLevel]++;
                if (enemy.CompareTag("Shooter"))
                {
                    // Shooters land on the 40 x 28 rectangle around the camera.
                    Vector3 offset = enemy.transform.position - Camera.main.transform.position;
                    // On the rectangle's edge means |x| is exactly 20 with |y| at most 14, or |y|
                    // is exactly 14 with |x| at most 20. A point inside the rectangle fails.
                    Assert.True(System.Math.Abs(offset.x) == 20 && System.Math.Abs(offset.y) <= 14 || System.Math.Abs(offset.y) == 14 && System.Math.Abs(offset.x) <= 20);
                    Assert.Equal(wave.gustLevel > 5 ? 400 : 300, enemy.GetComponent<Shooter>().health);
                }
                else
                {
                    Chaser chaser = enemy.GetComponent<Chaser>();
                    // Above level 5 a chaser has 600 health, deals 250 and moves at 2; up to level
                    // 5 these are 500, 150 and 1.
                    Assert.Equal(wave.gustLevel > 5 ? (600, 250, 2) : (500, 150, 1), (chaser.health, chaser.playerDmg, chaser.speed));
                }
            }
        }
        // Level 0 is not checked. Levels 1 to 4 bring about 5, 10, 15 and 30 enemies, level 5
        // brings no enemies but 145 to 150 ice cubes, and level 6 about 5 enemies again.
        Assert.InRange(enemies[1], 4, 6);
        Assert.InRange(enemies[2], 9, 11);
        Assert.InRange(enemies[3], 14, 16);
        Assert.InRange(enemies[4], 29, 31);
        Assert.Equal(0, enemies[5]);
        Assert.InRange(cubes[5], 145, 150);
        Assert.InRange(enemies[6], 4, 6);
        Assert.Equal(Tagged("Chaser").Length + Tagged("Shooter").Length + Tagged("IceSlider").Length - 1, wave.gustLeft);
    }

    [Fact]
    public void ChaserSteersAtThePlayerAndDiesToBullets()
    {
        Calm();
        // From (6, 12), the player at (0, 20) is (-6, 8) away, a length of 10, so at speed 1 the
        // velocity is (-0.6, 0.8).
        GameObject chaser = Spawn(Get<GustSpawner>().chaserPrefab, 6, 12);
        Run("wait 2");
        Assert.Equal(-0.6f, chaser.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(0.8f, chaser.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.True(chaser.GetComponent<Animator>().GetBool("right"));
        GameObject bulletPrefab = Player.GetComponent<Movement>().hand.GetComponent<ShootandAngle>().bulletPrefab;
        // Each bullet takes 200 health and is gone one frame after it lands: 500, then 300, then
        // 100, and the third bullet leaves the chaser dead.
        for (int shot = 0; shot < 3; shot++)
        {
            Assert.Equal(500 - 200 * shot, chaser.GetComponent<Chaser>().health);
            Spawn(bulletPrefab, chaser.transform.position.x, chaser.transform.position.y);
            Run("wait 1");
            Assert.Empty(Tagged("Bullet"));
        }
        Assert.True(chaser == null);
        // The test spawned this chaser, not a wave, so its death takes gustLeft from 0 to -1.
        Assert.Equal(-1, Player.GetComponent<GustWave>().gustLeft);
    }

    [Fact]
    public void ShooterClosesInThenThrowsEvery101Frames()
    {
        Calm();
        // Spawned 19 units right of the player, the shooter walks left at speed 1 until it stops.
        GameObject shooter = Spawn(Get<GustSpawner>().shooterPrefab, 19, 20);
        Run("wait 2");
        Assert.Equal(new Vector2(-1, 0), shooter.GetComponent<Rigidbody2D>().velocity);
        while (shooter.GetComponent<Rigidbody2D>().velocity.x != 0)
        {
            Run("wait 1");
        }
        // Stopped within 0.3 of the screen: 12 units across 40.
        Assert.InRange(shooter.transform.position.x, 11.9f, 12.1f);
        // The throw flag is set within 100 frames of stopping, and the snowball appears within the
        // next two.
        Run("wait 100");
        Assert.True(shooter.GetComponent<Animator>().GetBool("throwing"));
        Assert.Empty(Tagged("EnemyBullet"));
        Run("wait 2");
        GameObject snowball = Assert.Single(Tagged("EnemyBullet"));
        Assert.Equal(new Vector2(-5, 0), snowball.GetComponent<Rigidbody2D>().velocity);
        // The snowball covers the 12 units at 5 a second in 2.4 s, or 144 frames, so by 150 frames
        // it has hit the player for 50 cold.
        Run("wait 150");
        Assert.Equal(50, Player.GetComponent<ColdMeter>().coldLevel);
    }

    [Fact]
    public void IceCubeLaunchesAtThePlayerAndLeavesTheWave()
    {
        Calm();
        // Seed 1 fixes where CreateRandomIceCube puts the cube, and the new cube raises gustLeft
        // from 0 to 1.
        Random.InitState(1);
        Get<IceSliderSpawner>().CreateRandomIceCube();
        GameObject cube = Get<IceSliderSpawner>().cube;
        Vector3 start = cube.transform.position;
        Assert.Equal(1, Player.GetComponent<GustWave>().gustLeft);
        Run("wait 1");
        Vector2 toPlayer = (Vector2)(Player.transform.position - start).normalized;
        Assert.Equal(toPlayer.x * 8, cube.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(toPlayer.y * 8, cube.GetComponent<Rigidbody2D>().velocity.y, 3);
        // The sprite is chosen by the quadrant of the launch direction: 0 down-left, 1 down-right,
        // 2 up-right, 3 up-left. When x is exactly 0, a downward launch gives 1 and an upward one
        // gives 3.
        int side = toPlayer.y < 0 ? (toPlayer.x < 0 ? 0 : 1) : (toPlayer.x > 0 ? 2 : 3);
        Assert.Same(cube.GetComponent<IceSlider>().side[side], cube.GetComponent<SpriteRenderer>().sprite);
        // The player steps aside; the cube slides past and is removed once far off.
        Player.transform.position += new Vector3(-toPlayer.y, toPlayer.x) * 5;
        // Moving along (-y, x), the launch direction turned a quarter turn, puts the player 5
        // units off the cube's line. After 300 frames the cube must be gone, out of the wave
        // count, and must have dealt no cold.
        Run("wait 300");
        Assert.True(cube == null);
        Assert.Equal(0, Player.GetComponent<GustWave>().gustLeft);
        Assert.Equal(0, Player.GetComponent<ColdMeter>().coldLevel);
        // Launched from more than 0.6 away, a cube slides on until it reaches the player.
        cube = Spawn(Get<IceSliderSpawner>().cubePrefab, Player.transform.position.x + 20, Player.transform.position.y + 14);
        // The cube starts about 24.4 units away, the root of 20 squared plus 14 squared. At speed
        // 8 that takes about 3.05 s, or 183 frames, well inside the 202 frames waited, and its hit
        // adds 200 cold.
        Run("wait 2");
        Assert.False(cube == null);
        Run("wait 200");
        Assert.Equal(200, Player.GetComponent<ColdMeter>().coldLevel);
    }

    [Fact]
    public void ColdMeterTakesHitsAndEndsTheGameAt2200()
    {
        Calm();
        ColdMeter cold = Player.GetComponent<ColdMeter>();
        // A snowball spawned on the player at (0, 20) hits at once for 50 cold and is removed.
        Spawn(Get<GustSpawner>().shooterPrefab.GetComponent<Shooter>().bulletPrefab, 0, 20);
        Run("wait 1");
        Assert.Equal(50, cold.coldLevel);
        Assert.Empty(Tagged("EnemyBullet"));
        // A chaser on the player adds its playerDmg of 150 and dies, which leaves gustLeft at -1
        // and the player's AudioSource at two plays.
        GameObject chaser = Spawn(Get<GustSpawner>().chaserPrefab, 0, 20);
        Run("wait 1");
        Assert.Equal(200, cold.coldLevel);
        Assert.True(chaser == null);
        Assert.Equal(-1, Player.GetComponent<GustWave>().gustLeft);
        Assert.Equal(2, Player.GetComponent<AudioSource>().played);
        // The meter sprite index is coldLevel / 100, so 200 shows meter[2], and 5000 stops at
        // meter[22], the 2200 where the game ends.
        Assert.Same(cold.meter[2], cold.img.sprite);
        cold.coldLevel = 5000;
        Run("wait 1");
        Assert.Same(cold.meter[22], cold.img.sprite);
        Assert.NotNull(GameObject.Find("Death Effect"));
        // The game ends with a cyan fade back to the main menu over about 180 frames.
        FadeTo("Main Menu", 0, 1, 1, 180);
    }

    [Fact]
    public void EnemyLootFollowsTheRollTable()
    {
        // NextRoll fixes the next Random.Range(0, 101) that Drop makes, and Added returns the one
        // object dropped, or null. The rows must run in this order because LootDrop keeps state
        // between them.
        Calm();
        LootDrop loot = Player.GetComponent<LootDrop>();
        (int roll, string tag)[] table = {
            (2, "Flare Gun"), (4, "Flare Gun"), (8, "Flare Gun"), (1, "Campfire"), (3, "Campfire"), (7, "Campfire"),
            (10, "Flamethrower"), (20, null), (19, "cocoa"), (30, "boots"), (31, "hat"), (32, "jacket"), (33, "gloves"),
            (34, "scarf"), (34, null), (0, null), (100, null) };
        // Flare guns and campfires drop on each of their rolls, and armor pieces answer rolls 30
        // to 34. The second 34 gives nothing because the scarf has already dropped, and rolls 0,
        // 20 and 100 give nothing at all.
        foreach ((int roll, string tag) in table)
        {
            NextRoll(101, roll);
            Assert.Equal(tag, Added(() => loot.Drop(Player))?.name);
        }
    }

    [Fact]
    public void PickUpFillsFreeSlotsThenSwapsWithTheSelectedOne()
    {
        Calm();
        Movement movement = Player.GetComponent<Movement>();
        ShootandAngle hand = movement.hand.GetComponent<ShootandAngle>();
        UISelect select = Player.GetComponent<UISelect>();
        // A dynamite stick lies at (-5, 20) in Level1, and picking it up fills slot 0.
        Player.transform.position = new Vector3(-5, 20);
        Run("hold e");
        Run("wait 1");
        Run("release e");
        Run("wait 1");
        Assert.Same(movement.dynamite, hand.items[0]);
        Assert.Equal("Dynamite", select.itemImage[0].sprite.name);
        Assert.Empty(Tagged("Dynamite"));
        PickUp(movement.FlareGun);
        Assert.Same(movement.FlareGun, hand.items[1]);
        // select.item counts slots from 1 and moves to the slot just filled, so slot index 1 shows
        // as 2.
        Assert.Equal(2, select.item);
        Assert.Equal("Flare Gun", movement.hand.GetComponent<SpriteRenderer>().sprite.name);
        // A second flare gun waits until another item has been picked up.
        PickUp(movement.FlareGun);
        Assert.Null(hand.items[2]);
        // The waiting flare gun is moved away so that the next pick-ups find only the item spawned
        // for them.
        Tagged("Flare Gun")[0].transform.position = new Vector3(-20, 20);
        PickUp(movement.cocoa);
        Assert.Same(movement.cocoa, hand.items[2]);
        Assert.Equal(3, select.item);
        PickUp(movement.Flamethrower);
        // With all three slots full, the flamethrower replaces the selected slot 3. The cocoa that
        // slot held drops 3 units below the player at scale 2.
        Assert.Equal(new[] { movement.dynamite, movement.FlareGun, movement.Flamethrower }, hand.items);
        GameObject dropped = Assert.Single(Tagged("cocoa"));
        Assert.Equal(new Vector3(-5, 17), dropped.transform.position);
        Assert.Equal(new Vector3(2, 2, 2), dropped.transform.localScale);
        // The chest gives one item, opens and is gone after 1.5 s.
        GameObject chest = Tagged("Chest")[0];
        Player.transform.position = chest.transform.position;
        // One frame on the chest with E held adds a single item at the chest's position. The chest
        // then opens and is gone within 93 frames, about 1.5 s.
        Run("hold e");
        Assert.Equal(chest.transform.position, Added(() => Run("wait 1")).transform.position);
        Run("release e");
        Assert.True(chest.GetComponent<Animator>().GetBool("Open"));
        Run("wait 92");
        Assert.True(chest == null);
    }

    [Fact]
    public void NumberKeysSelectASlot()
    {
        Calm();
        UISelect select = Player.GetComponent<UISelect>();
        // The first slot starts selected, and the cocoa picked up below fills it.
        Assert.Same(select.selected, select.items[0].sprite);
        PickUp(Player.GetComponent<Movement>().cocoa);
        Run("hold 2");
        Run("wait 1");
        Run("release 2");
        Assert.Equal(2, select.item);
        Assert.Equal(new[] { select.notSelected, select.selected, select.notSelected }, select.items.Select(i => i.sprite));
        SpriteRenderer held = Player.GetComponent<Movement>().hand.GetComponent<SpriteRenderer>();
        // The second slot is empty, so the hand shows no sprite until key 1 selects the cocoa
        // again.
        Assert.Null(held.sprite);
        Run("hold 1");
        Run("wait 1");
        Assert.Equal(new[] { select.selected, select.notSelected, select.notSelected }, select.items.Select(i => i.sprite));
        Assert.Equal("cocoa", held.sprite.name);
    }

    [Fact]
    public void FlareGunFiresAtThePointerOncePerCooldown()
    {
        Calm();
        PickUp(Player.GetComponent<Movement>().FlareGun);
        PickUp(Player.GetComponent<Movement>().cocoa);
        // The flare gun fills slot 0 and the cocoa slot 1, which moves the selection, so key 1
        // reselects the gun. The pointer at (10, 20) lies straight right of the player, and the
        // flare leaves at (10, 0).
        Run("mouse 10 20");
        Run("hold 1");
        Run("wait 1");
        Run("release 1");
        Run("click");
        GameObject flare = Assert.Single(Tagged("Bullet"));
        Assert.Equal(new Vector2(10, 0), flare.GetComponent<Rigidbody2D>().velocity);
        Image icon = Player.GetComponent<UISelect>().itemImage[0];
        Run("wait 1");
        float alpha = icon.color.a;
        // A click one frame later fires nothing and instead changes the icon's alpha while the
        // cooldown runs.
        Run("click");
        Assert.NotEqual(alpha, icon.color.a);
        Assert.Single(Tagged("Bullet"));
        // The flare gun's own icon blinks while another slot is selected, and shows once the cooldown ends.
        Run("hold 2");
        Run("wait 120");
        Run("release 2");
        Assert.Equal(100, Player.GetComponent<UISelect>().itemImage[1].color.a);
        // After 120 frames on slot 2 the cooldown is over, and the gun fires a second flare while
        // the first is still in the scene.
        Assert.True(icon.color.a > 0);
        Run("hold 1");
        Run("wait 1");
        Run("release 1");
        Run("click");
        Assert.Equal(2, Tagged("Bullet").Length);
    }

    [Fact]
    public void ArmorPieceFillsItsIcon()
    {
        Calm();
        Armor armor = Player.GetComponent<Armor>();
        Assert.Equal(armor.noArmor, armor.armorImage.Select(i => i.sprite));
        // Spawned on the player, the hat is taken at once. Its icon in slot 1 switches to the worn
        // sprite, the other icons stay empty, and armorNum counts one piece.
        GameObject hat = Spawn(Player.GetComponent<LootDrop>().itemPool[5], 0, 20);
        Run("wait 1");
        Assert.Same(armor.equipArmor[1], armor.armorImage[1].sprite);
        Assert.Same(armor.noArmor[0], armor.armorImage[0].sprite);
        Assert.Equal(1, armor.armorNum);
        Assert.True(hat == null);
    }

    [Fact]
    public void BossStartsTwoLarger()
    {
        Load("Level1");
        // Level1 begins with the boss, a chaser scaled to 3 on x and y.
        GameObject boss = Get<biggest>().gameObject;
        Assert.NotNull(boss.GetComponent<Chaser>());
        Assert.Equal(new Vector3(3, 3, 1), boss.transform.localScale);
    }
}
