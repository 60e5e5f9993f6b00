using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the scenes as the host example builds them, with its typed input.
public abstract class GameTest
{
    static GameTest()
    {
        Program.Register();
    }

    protected static void Load(string scene)
    {
        Input.keys.Clear();
        Input.mouseButton = false;
        Application.quit = false;
        Program.Start(scene);
    }

    // Level1 with no waves spawning, so that only the test's own enemies come.
    protected static void Calm()
    {
        // The spawner's first frame spawns in a second that is a multiple of 6.
        while ((int)Time.time % 6 == 0)
        {
            Run("wait 1");
        }
        Load("Level1");
        Get<GustSpawner>().enabled = false;
    }

    protected static void Run(string line)
    {
        Program.Command(line);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static GameObject Player => GameObject.Find("Player");

    protected static T Get<T>()
    {
        return Object.FindObjectsOfType<T>().FirstOrDefault();
    }

    protected static GameObject[] Tagged(string tag)
    {
        return Object.FindObjectsOfType<GameObject>().Where(o => o.CompareTag(tag)).ToArray();
    }

    protected static GameObject Spawn(GameObject prefab, float x, float y)
    {
        return Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);
    }

    // Fixes the next Random.Range(min, max) to the value wanted.
    protected static void NextRoll(int max, int value)
    {
        int seed = 0;
        do
        {
            Random.InitState(++seed);
        }
        while (Random.Range(0, max) != value);
        Random.InitState(seed);
    }

    // The one object that the action adds to the scene, or null.
    protected static GameObject Added(System.Action action)
    {
        int before = Object.FindObjectsOfType<GameObject>().Length;
        action();
        return Object.FindObjectsOfType<GameObject>().Skip(before).SingleOrDefault();
    }

    // An item picked up with E, as the player would, into the first free slot.
    protected static void PickUp(GameObject prefab)
    {
        Spawn(prefab, Player.transform.position.x, Player.transform.position.y);
        Run("hold e");
        Run("wait 1");
        Run("release e");
    }

    protected static void FadeTo(string scene, float r, float g, float b, int fadeOutFrames)
    {
        AutoFade fade = Get<AutoFade>();
        Assert.Equal((r, g, b), (fade.color.r, fade.color.g, fade.color.b));
        Run("wait " + (fadeOutFrames - 2));
        Assert.NotEqual(scene, Scene);
        Run("wait 3");
        Assert.Equal(scene, Scene);
        Run("wait 62");
        Assert.Null(Get<AutoFade>());
    }
}
