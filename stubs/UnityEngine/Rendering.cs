// Stands in for Unity's engine API: textures, meshes, renderers, texts and layers as data holders
// only (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        byte[] m_Image = new byte[0];

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // the image file bytes are kept as they are; EncodeToPNG gives them back
        public bool LoadImage(byte[] data)
        {
            // Accepts any non-empty bytes and leaves width and height as they were; Unity decodes
            // the image, returns false for data it cannot read and resizes the texture.
            if (data == null || data.Length == 0) return false;
            m_Image = (byte[])data.Clone();
            return true;
        }

        public byte[] EncodeToPNG()
        {
            return (byte[])m_Image.Clone();
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
    }

    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
    }

    public class Renderer : Component
    {
        bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        internal override bool EngineEnabled { get { return m_Enabled; } }
    }

    public class MeshRenderer : Renderer { }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;

        internal TextAsset(byte[] bytes) { m_Bytes = bytes; }

        public string text
        {
            get
            {
                string s = System.Text.Encoding.UTF8.GetString(m_Bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }
        public override string ToString() { return text; }
    }

    public struct LayerMask
    {
        int m_Mask;

        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

        static readonly string[] s_Builtin = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        static readonly List<string> s_User = new List<string>();

        // built-in layers 0..5; a user layer name gets the next free layer (8..31) the first time it is asked for
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = System.Array.IndexOf(s_Builtin, layerName);
            if (i >= 0) return i;
            // Unknown names get a new layer here; Unity returns -1 for a layer name not defined in
            // the project.
            i = s_User.IndexOf(layerName);
            if (i < 0)
            {
                if (s_User.Count >= 24) return -1;
                s_User.Add(layerName);
                i = s_User.Count - 1;
            }
            return 8 + i;
        }
    }
}
