// Stands in for Unity: the camera, animation, sound, sprites, lines and UI that the game's scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
    // Orthographic, size 5, on a 1920x1080 screen centred on it: 108 pixels a unit.
    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3((position.x - centre.x) * 108 + 960, (position.y - centre.y) * 108 + 540, position.z - centre.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var centre = transform.position;
            return new Vector3((position.x - 960) / 108 + centre.x, (position.y - 540) / 108 + centre.y, position.z + centre.z);
        }
    }

    // Remembers its parameters, so that they can be read back.
    public class Animator : Component
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    // A blank placeholder: there is no art.
    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public bool flipX;
        public Sprite sprite;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float value;
    }
}
