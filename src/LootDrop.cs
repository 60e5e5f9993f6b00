/*
 * Spawns item prefabs from itemPool at a given object's position, picked by a random integer roll.
 * Drop and chest share six private flags, so each of the six unique items (pool slots 2 and 4 to
 * 8) is spawned at most once per LootDrop instance, whichever method produces it first. Start
 * clears the flags, and nothing shown here clears them again. Movement calls chest on the LootDrop
 * attached to its own object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LootDrop : MonoBehaviour
{
    /// <summary>
    /// Holds the last Drop roll, 0 to 100 inclusive, overwritten on each call.
    /// </summary>
    public int lootNum;
    /// <summary>
    /// Holds the last chest roll, 0 to 8 inclusive.
    /// </summary>
    public int chestLoot;

    /// <summary>
    /// Once a flag is true, Drop no longer spawns that item and chest gives itemPool[3] instead;
    /// flameLoot guards slot 2, bootsLoot 4, hatLoot 5, jacketLoot 6, gloveLoot 7, scarfLoot 8.
    /// </summary>
    private bool flameLoot;
    private bool hatLoot;
    private bool scarfLoot;
    private bool jacketLoot;
    private bool gloveLoot;
    private bool bootsLoot;

    /// <summary>
    /// Both methods index slots 0 to 8 directly, so an empty slot makes Instantiate throw when its
    /// roll comes up.
    /// </summary>
    public GameObject[] itemPool = new GameObject[9];
    // Start is called before the first frame update
    void Start()
    {
        flameLoot = false;
        hatLoot = false;
        scarfLoot = false;
        jacketLoot = false;
        gloveLoot = false;
        bootsLoot = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Rolls once and spawns at most one item with identity rotation. Of the 101 possible rolls
    /// only 14 spawn anything: three each for slots 0 and 1, two for slot 2, and one each for slots
    /// 3 to 8. Any other value, such as 55, falls to default and drops nothing.
    /// </summary>
    public void Drop(GameObject enemy)
    {
        // The integer overload of Random.Range excludes its upper bound, so the roll runs from 0
        // to 100.
        lootNum = UnityEngine.Random.Range(0, 101);

        switch(lootNum)
        {
            // Rolls 2, 4 and 8 all spawn itemPool[0], so that slot has 3 in 101 odds.
            case 2:
                Instantiate(itemPool[0], enemy.transform.position, Quaternion.identity);
                break;

            case 4:
                Instantiate(itemPool[0], enemy.transform.position, Quaternion.identity);
                break;

            case 8:
                Instantiate(itemPool[0], enemy.transform.position, Quaternion.identity);
                break;

            // Rolls 1, 3 and 7 give itemPool[1], also 3 in 101.
            case 1:
                Instantiate(itemPool[1], enemy.transform.position, Quaternion.identity);
                break;

            case 3:
                Instantiate(itemPool[1], enemy.transform.position, Quaternion.identity);
                break;

            case 7:
                Instantiate(itemPool[1], enemy.transform.position, Quaternion.identity);
                break;

            // Rolls 10 and 20 give itemPool[2] only until it has dropped once from Drop or chest;
            // after that these rolls give nothing.
            case 10:
                if(!flameLoot)
                {
                    Instantiate(itemPool[2], enemy.transform.position, Quaternion.identity);
                    flameLoot = true;
                }
                break;

            case 20:
                if(!flameLoot)
                {
                    Instantiate(itemPool[2], enemy.transform.position, Quaternion.identity);
                    flameLoot = true;
                }
                break;

            // Roll 19 is Drop's only route to itemPool[3], 1 in 101, with no limit on repeats.
            case 19:
                Instantiate(itemPool[3], enemy.transform.position, Quaternion.identity);
                break;

            // Rolls 30 to 34 each map to one unique item; a repeat roll yields nothing here, while
            // chest substitutes itemPool[3].
            case 30:
                if(!bootsLoot)
                {
                     Instantiate(itemPool[4], enemy.transform.position, Quaternion.identity);
                    bootsLoot = true;
                }
                break;

            case 31:
                if(!hatLoot)
                {
                     Instantiate(itemPool[5], enemy.transform.position, Quaternion.identity);
                    hatLoot = true;
                }
                break;

            case 32:
                if(!jacketLoot)
                {
                   Instantiate(itemPool[6], enemy.transform.position, Quaternion.identity);
                    jacketLoot = true;
                }
                break;

            case 33:
                if(!gloveLoot)
                {
                   Instantiate(itemPool[7], enemy.transform.position, Quaternion.identity);
                    gloveLoot = true;
                }
                break;

            case 34:
                if(!scarfLoot)
                {
                   Instantiate(itemPool[8], enemy.transform.position, Quaternion.identity);
                    scarfLoot = true;
                }
                break;

            default:
                break;

        }
    }

    /// <summary>
    /// Spawns exactly one item, each roll one in nine. Example: if an enemy already dropped the
    /// boots, a chest roll of 4 gives itemPool[3].
    /// </summary>
    public void chest(GameObject chest)
    {
        chestLoot = UnityEngine.Random.Range (0, 9);
        switch(chestLoot)
        {
            case 0:
                Instantiate(itemPool[0], chest.transform.position, Quaternion.identity);
                break;
            case 1:
                Instantiate(itemPool[1], chest.transform.position, Quaternion.identity);
                break;
            // Cases 2 and 4 to 8 share one pattern: the first hit spawns the unique item and sets
            // its flag, and later hits fall back to itemPool[3]. Once all six flags are set, seven
            // of the nine rolls give itemPool[3].
            case 2:
                if(!flameLoot)
                {
                    Instantiate(itemPool[2], chest.transform.position, Quaternion.identity);
                    flameLoot = true;
                }
                else
                {
                    Instantiate(itemPool[3], chest.transform.position, Quaternion.identity);
                }
                break;
            case 3:
                Instantiate(itemPool[3], chest.transform.position, Quaternion.identity);
                break;
            case 4:
                if(!bootsLoot)
                {
                     Instantiate(itemPool[4], chest.transform.position, Quaternion.identity);
                    bootsLoot = true;
                }
                else
                {
                    Instantiate(itemPool[3], chest.transform.position, Quaternion.identity);
                }
                break;
            case 5:
                if(!hatLoot)
                {
                     Instantiate(itemPool[5], chest.transform.position, Quaternion.identity);
                    hatLoot = true;
                }
                else
                {
                     Instantiate(itemPool[3], chest.transform.position, Quaternion.identity);
                }
                break;
            case 6:
                if(!jacketLoot)
                {
                   Instantiate(itemPool[6], chest.transform.position, Quaternion.identity);
                    jacketLoot = true;
                }
                else
                {
                     Instantiate(itemPool[3], chest.transform.position, Quaternion.identity);
                }
                break;
            case 7:
                if(!gloveLoot)
                {
                   Instantiate(itemPool[7], chest.transform.position, Quaternion.identity);
                    gloveLoot = true;
                }
                else
                {
                     Instantiate(itemPool[3], chest.transform.position, Quaternion.identity);
                }
                break;
            case 8:
                if(!scarfLoot)
                {
                   Instantiate(itemPool[8], chest.transform.position, Quaternion.identity);
                    scarfLoot = true;
                }
                else
                {
                    Instantiate(itemPool[3], chest.transform.position, Quaternion.identity);
                }
                break;
            default:
                Instantiate(itemPool[3], chest.transform.position, Quaternion.identity);
                break;
        }
    }


}
