// Stands in for the Unity engine: drawing only holds state here (materials, shaders, textures,
// sprites, meshes, text, lights); nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>Keeps its shader and every named value set on it; color is the "_Color" value.</summary>
	public class Material : Object {
		public Shader shader;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) {
			name = source.name; shader = source.shader;
			floats = new Dictionary<string, float>(source.floats);
			colors = new Dictionary<string, Color>(source.colors);
			textures = new Dictionary<string, Texture>(source.textures);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public float GetFloat(string n) { float v; return floats.TryGetValue(n, out v) ? v : 0f; }
		public void SetFloat(string n, float v) { floats[n] = v; }
		/// <summary>White until set, as a new material's colour is.</summary>
		public Color GetColor(string n) { Color c; return colors.TryGetValue(n, out c) ? c : Color.white; }
		public void SetColor(string n, Color c) { colors[n] = c; }
		public Texture GetTexture(string n) { Texture t; return textures.TryGetValue(n, out t) ? t : null; }
		public void SetTexture(string n, Texture t) { textures[n] = t; }
		public Vector2 GetTextureOffset(string n) { Vector2 o; return offsets.TryGetValue(n, out o) ? o : Vector2.zero; }
		public void SetTextureOffset(string n, Vector2 o) { offsets[n] = o; }
	}

	public class Shader : Object {
		public static void WarmupAllShaders() { }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class Mesh : Object {
		Vector3[] v = new Vector3[0];
		/// <summary>A copy each way, as in Unity.</summary>
		public Vector3[] vertices { get { return (Vector3[])v.Clone(); } set { v = (Vector3[])value.Clone(); } }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text;
		public Color color = Color.white;
	}

	/// <summary>Emits nothing: with no particles, a system is never alive.</summary>
	public class ParticleSystem : Component {
		public bool IsAlive(bool withChildren) { return false; }
	}

	public class ParticleSystemRenderer : Renderer {
		public Mesh mesh;
	}

	public class Light : Behaviour { }
}
