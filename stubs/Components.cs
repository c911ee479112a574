// Stand-in for Unity's Camera, MeshRenderer, Collider, Material, Sprite, Rendering.BlendMode and the UI Image
// and Slider: plain values, nothing is drawn. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
    }

    public class MeshRenderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>A box of its own size around its object, for the trigger check.</summary>
    public class Collider : Component
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
                && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2
                && Math.Abs(a.z - b.z) < (size.z + other.size.z) / 2;
        }
    }

    public class Sprite : Object
    {
    }

    /// <summary>Keeps the shader values and keywords it is given, to be read back.</summary>
    public class Material : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        readonly HashSet<string> keywords = new HashSet<string>();

        public Color color { get; set; } = Color.white;
        public int renderQueue { get; set; } = -1;

        public void SetFloat(string property, float value) => values[property] = value;
        public void SetInt(string property, int value) => values[property] = value;
        public float GetFloat(string property) => values.TryGetValue(property, out float value) ? value : 0;
        public int GetInt(string property) => (int)GetFloat(property);
        public void EnableKeyword(string keyword) => keywords.Add(keyword);
        public void DisableKeyword(string keyword) => keywords.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => keywords.Contains(keyword);
    }
}

namespace UnityEngine.Rendering
{
    public enum BlendMode
    {
        Zero = 0,
        One = 1,
        SrcAlpha = 5,
        OneMinusSrcAlpha = 10
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }
}
