// Plain stand-in for the Unity engine (not rebuilt): the components the scripts use. No physics, no
// drawing, no sound output beyond one console line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sound: " + name);
        }

        public void Stop() { isPlaying = false; }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { flags[name] = value; }
        public bool GetBool(string name) { return flags.TryGetValue(name, out var value) && value; }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public Vector2 velocity;
        public bool fixedAngle;

        // A force acts for one physics step (0.02 s) on a body of mass 1.
        public void AddForce(Vector2 force) { velocity = velocity + force * 0.02f; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return GameObject.all.FirstOrDefault(g => g.tag == "MainCamera" && g.activeInHierarchy)?.GetComponent<Camera>(); }
        }

        // Orthographic projection: the screen's height spans twice orthographicSize world units.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
        }
    }

    // What the host fills in when the ball touches an object.
    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }
}
