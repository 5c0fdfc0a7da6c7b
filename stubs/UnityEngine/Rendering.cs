// Stand-in for the Unity engine (UnityEngine): plain rendering types (Camera, Renderer, Material, textures, text, GUI, Animation). Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's camera, renderer, material, texture, text, GUI and animation types mostly
	/// as plain data holders, copied field by field through CopyFrom; the camera projects with a
	/// perspective formula built from field of view and screen size.
	/// </summary>
	public class Camera : Behaviour
	{
		internal static Camera cached;
		public float fieldOfView = 60, orthographicSize = 5;
		public bool orthographic;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float aspect => Screen.width / (float)Screen.height;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				if (cached != null && cached.enabled && cached.gameObject.activeInHierarchy && cached.CompareTag("MainCamera")) return cached;
				cached = null;
				foreach (Component c in Engine.components)
					if (c is Camera cam && !cam.destroyed && cam.enabled && cam.gameObject.activeInHierarchy && cam.CompareTag("MainCamera")) return cached = cam;
				return null;
			}
		}

		// Half-extents of the view at depth 1.
		Vector2 Half()
		{
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector2(h * aspect, h);
		}
		/// <summary>
		/// Always projects in perspective across the whole screen and ignores orthographic and
		/// rect, unlike Unity, which honours both.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 h = Half();
			float k = v.z;
			return new Vector3((v.x / (k * h.x) + 1) / 2 * Screen.width, (v.y / (k * h.y) + 1) / 2 * Screen.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector2 h = Half();
			float k = s.z;
			Vector3 v = new Vector3((s.x / Screen.width * 2 - 1) * h.x * k, (s.y / Screen.height * 2 - 1) * h.y * k, s.z);
			return transform.position + transform.rotation * v;
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			return new Ray(transform.position, ScreenToWorldPoint(new Vector3(s.x, s.y, 1)) - transform.position);
		}
		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			base.CopyFrom(src, remap);
			var c = (Camera)src;
			fieldOfView = c.fieldOfView; orthographicSize = c.orthographicSize; orthographic = c.orthographic; rect = c.rect;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[1];
		bool own;
		public Material sharedMaterial
		{
			get => mats.Length > 0 ? mats[0] : null;
			set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; own = false; }
		}
		// Unity's rule: the first get gives this renderer its own copies of the shared materials.
		void Own()
		{
			if (own) return;
			own = true;
			for (int i = 0; i < mats.Length; i++)
				mats[i] = mats[i] != null ? new Material(mats[i]) { name = mats[i].name + " (Instance)" } : new Material();
		}
		public Material material
		{
			get { Own(); return mats.Length > 0 ? mats[0] : null; }
			set { sharedMaterial = value; own = true; }
		}
		public Material[] materials
		{
			get { Own(); return (Material[])mats.Clone(); }
		}
		/// <summary>
		/// Sized as a unit box scaled by the transform, unlike Unity, which uses the renderer's
		/// mesh.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			var r = (Renderer)src;
			enabled = r.enabled;
			mats = (Material[])r.mats.Clone();
		}
	}
	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Texture mainTexture;
		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}
		public Color color { set => SetColor("_Color", value); }
		public Color GetColor(string prop) => colors.TryGetValue(prop, out Color c) ? c : Color.white;
		public void SetColor(string prop, Color c) => colors[prop] = c;
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
		public Vector2 GetTextureOffset(string prop) => offsets.TryGetValue(prop, out Vector2 v) ? v : Vector2.zero;
		public void SetTextureOffset(string prop, Vector2 v) => offsets[prop] = v;
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}
	public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height;
		}
		/// <summary>
		/// Both do nothing here; Unity copies screen pixels and uploads them.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Font : Object { }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			var t = (TextMesh)src;
			text = t.text; color = t.color;
		}
	}

	public class GUIElement : Behaviour { }
	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color = Color.white;
		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			base.CopyFrom(src, remap);
			var t = (GUIText)src;
			text = t.text; fontSize = t.fontSize; pixelOffset = t.pixelOffset; color = t.color;
		}
	}
	public class GUITexture : GUIElement
	{
		public Rect pixelInset;
		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			base.CopyFrom(src, remap);
			var t = (GUITexture)src;
			pixelInset = t.pixelInset;
		}
	}

	public static class GUI
	{
		public static bool enabled = true;
	}
	public class GUIStyleState { public Color textColor = Color.black; }
	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}

	public enum WrapMode { Loop = 2, ClampForever = 8 }
	public class AnimationClip : Object { }
	public class AnimationState
	{
		public float speed = 1, time;
	}
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		public AnimationClip clip;
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		public bool Play() => clip != null && Play(clip.name);
		/// <summary>
		/// Returns true without playing anything, even for an unknown name; Unity returns false
		/// when there is no such animation.
		/// </summary>
		public bool Play(string name) => true;
		internal override void CopyFrom(Component src, Func<object, object> remap)
		{
			base.CopyFrom(src, remap);
			wrapMode = ((Animation)src).wrapMode;
			clip = ((Animation)src).clip;
		}
	}
}
