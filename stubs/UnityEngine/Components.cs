// A plain stand-in for the Unity engine: animation, sprites, sound, UI, scenes and tilemaps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            m_Bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return m_Bools.TryGetValue(name, out bool value) && value;
        }
    }

    // A blank placeholder, known by its name.
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        // How many clips have been played.
        public int played;

        public void PlayOneShot(AudioClip clip)
        {
            // Plays no sound here and only counts the call, whereas Unity's AudioSource plays the
            // clip.
            played++;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Button : Behaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> m_Calls = new List<Action>();

            public void AddListener(Action call)
            {
                m_Calls.Add(call);
            }

            public void Invoke()
            {
                foreach (Action call in m_Calls)
                {
                    call();
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Registered by the host: one builder per scene name.
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static Scene s_Active;

        // Destroys the scene's objects but those kept, then builds the named scene.
        public static void LoadScene(string sceneName)
        {
            if (!builders.TryGetValue(sceneName, out Action build))
            {
                throw new ArgumentException("Scene '" + sceneName + "' is not in the build");
            }
            // The old scene is removed and the new one built at once, inside this call, whereas
            // Unity finishes a LoadScene in the next frame.
            foreach (GameObject obj in Engine.scene.ToArray())
            {
                if (!obj.kept)
                {
                    obj.destroyed = true;
                    Engine.scene.Remove(obj);
                }
            }
            s_Active.name = sceneName;
            build();
        }

        public static Scene GetActiveScene()
        {
            return s_Active;
        }
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tile : Object
    {
    }

    public class Tilemap : Component
    {
        readonly Dictionary<Vector3Int, Tile> m_Tiles = new Dictionary<Vector3Int, Tile>();

        public void SetTile(Vector3Int position, Tile tile)
        {
            m_Tiles[position] = tile;
        }

        public Tile GetTile(Vector3Int position)
        {
            return m_Tiles.GetValueOrDefault(position);
        }

        // Cells are one unit, the grid's default.
        public Vector3Int WorldToCell(Vector3 position)
        {
            return new Vector3Int((int)Math.Floor(position.x), (int)Math.Floor(position.y), (int)Math.Floor(position.z));
        }
    }
}
