// Plain stand-in for the Unity engine (not the engine itself): the built-in components the game's
// scripts use, and the UI button that a scene's button events need. Nothing is drawn, heard or
// simulated; each keeps the state the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; } }
		/// <summary>Screen units are world units here.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 screen) { return screen; }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public static void IgnoreLayerCollision(int layer1, int layer2) { }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
		public override string ToString() { return "RaycastHit2D"; }
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the nearest active 2D box collider that holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject go in Engine.Live())
			{
				BoxCollider2D box = go.GetComponent<BoxCollider2D>();
				if (!box || !box.enabled || !go.activeInHierarchy) continue;
				Vector3 p = go.transform.position, half = Vector3.Scale(box.size, go.transform.localScale) * 0.5f;
				bool inside = origin.x >= p.x - half.x && origin.x <= p.x + half.x && origin.y >= p.y - half.y && origin.y <= p.y + half.y;
				if (inside && (hit.collider == null || p.z < hit.collider.transform.position.z)) hit.collider = box;
			}
			return hit;
		}
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { public Vector3 center; public Vector3 size = Vector3.one; }
	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }

	public class Rigidbody : Component
	{
		public float mass = 1;
		/// <summary>No physics is simulated: a force moves nothing.</summary>
		public void AddForce(Vector3 force) { }
	}

	public class Material
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		Material[] mats;
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		public Material[] materials { get { return mats ?? (mats = new[] { new Material() }); } set { mats = value; } }
		internal override Object Copy()
		{
			Renderer r = (Renderer)base.Copy();
			if (mats != null) r.mats = System.Array.ConvertAll(mats, m => new Material { color = m.color, mainTextureOffset = m.mainTextureOffset });
			return r;
		}
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	/// <summary>Plays nothing; keeps what it was told, and counts as playing until its clip's length has passed.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float startedAt = -1;
		public void Play() { Play(0); }
		/// <summary>The delay is in samples at 44.1 kHz.</summary>
		public void Play(ulong delay) { if (enabled && clip) startedAt = Time.time + delay / 44100f; }
		public void Stop() { startedAt = -1; }
		public bool isPlaying { get { return startedAt >= 0 && (loop || Time.time < startedAt + clip.length); } }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>No state machine: it keeps its parameters, and Play(state) enters a state.</summary>
	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		string state = "Entry";
		internal override Object Copy()
		{
			Animator a = (Animator)base.Copy();
			a.parameters = new Dictionary<string, object>(parameters);
			return a;
		}
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public bool Play() { isPlaying = true; return true; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// A button as a scene's button events use it: its onClick listeners run when a tap on its
	/// object ends (OnMouseUpAsButton).
	/// </summary>
	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			internal System.Action listeners;
			public void AddListener(System.Action call) { listeners += call; }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		void OnMouseUpAsButton() { if (onClick.listeners != null) onClick.listeners(); }
	}
}
