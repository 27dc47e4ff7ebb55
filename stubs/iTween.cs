// Stand-in for the iTween tweening library (not the library itself): the calls the game's scripts
// make, written from those calls. Each tween is an iTween component on the tweened object, so it
// runs in Update on game time, pauses while the object is inactive and dies with it. Motion is
// linear whatever the ease type.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeInBack, easeInCubic, easeInOutQuart, easeOutElastic, easeOutExpo, easeOutQuad }
	public enum LoopType { loop, pingPong }

	enum Kind { Move, Scale, Rotate, Fade, Value, Shake }

	Kind kind;
	bool from, by, local, begun, done;
	bool[] axes = new bool[3];
	Vector3 given, start, end, offset;
	Component[] faded;
	float[] fadeStart, fadeEnd;
	float time, delay, elapsed;
	int loop; // 0 none, 1 loop (restarts), 2 pingPong
	string onComplete, onUpdate;
	GameObject messageTarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject go, Hashtable args) { Launch(go, args, Kind.Move, false, false); }
	public static void MoveFrom(GameObject go, Hashtable args) { Launch(go, args, Kind.Move, true, false); }
	public static void MoveBy(GameObject go, Hashtable args) { Launch(go, args, Kind.Move, false, true); }
	public static void ScaleTo(GameObject go, Hashtable args) { Launch(go, args, Kind.Scale, false, false); }
	public static void ScaleFrom(GameObject go, Hashtable args) { Launch(go, args, Kind.Scale, true, false); }
	public static void RotateTo(GameObject go, Hashtable args) { Launch(go, args, Kind.Rotate, false, false); }
	/// <summary>The amounts are whole turns: Spinit turns its decoration by z -1 over 20 s, looping.</summary>
	public static void RotateBy(GameObject go, Hashtable args) { Launch(go, args, Kind.Rotate, false, true); }
	public static void FadeTo(GameObject go, Hashtable args) { Launch(go, args, Kind.Fade, false, false); }
	public static void FadeFrom(GameObject go, Hashtable args) { Launch(go, args, Kind.Fade, true, false); }
	public static void ValueTo(GameObject go, Hashtable args) { Launch(go, args, Kind.Value, false, false); }
	public static void ShakePosition(GameObject go, Vector3 amount, float time) { ShakePosition(go, Hash("x", amount.x, "y", amount.y, "z", amount.z, "time", time)); }
	public static void ShakePosition(GameObject go, Hashtable args) { Launch(go, args, Kind.Shake, false, false); }

	/// <summary>Ends every tween of the object where it stands.</summary>
	public static void Stop(GameObject go)
	{
		foreach (iTween tw in go.GetComponentsInChildren<iTween>(true))
			if (tw.gameObject == go) tw.End();
	}

	static void Launch(GameObject go, Hashtable args, Kind kind, bool from, bool by)
	{
		Hashtable h = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		iTween tw = go.AddComponent<iTween>();
		tw.kind = kind;
		tw.from = from;
		tw.by = by;
		tw.time = h.ContainsKey("time") ? F(h["time"]) : 1;
		tw.delay = h.ContainsKey("delay") ? F(h["delay"]) : 0;
		tw.local = h["islocal"] is bool && (bool)h["islocal"];
		string loopType = ("" + h["looptype"]).ToLowerInvariant();
		tw.loop = loopType == "loop" ? 1 : loopType == "pingpong" ? 2 : 0;
		tw.onComplete = h["oncomplete"] as string;
		tw.onUpdate = h["onupdate"] as string;
		tw.messageTarget = h["oncompletetarget"] as GameObject ?? go;

		object whole = h[kind == Kind.Scale ? "scale" : "position"];
		if (whole is Vector3) { tw.given = (Vector3)whole; tw.axes[0] = tw.axes[1] = tw.axes[2] = true; }
		string[] names = { "x", "y", "z" };
		float[] v = { tw.given.x, tw.given.y, tw.given.z };
		for (int i = 0; i < 3; i++)
			if (h.ContainsKey(names[i])) { v[i] = F(h[names[i]]); tw.axes[i] = true; }
		tw.given = new Vector3(v[0], v[1], v[2]);
		if (kind == Kind.Fade) tw.given.x = F(h.ContainsKey("alpha") ? h["alpha"] : h["a"]);
		if (kind == Kind.Value) { tw.start.x = F(h["from"]); tw.end.x = F(h["to"]); }

		// A ...From puts the given value on at once and goes back to the value it found; like every
		// tween it starts, ending the others, once its delay is over.
		if (from)
		{
			if (kind == Kind.Fade)
			{
				tw.Gather();
				for (int i = 0; i < tw.faded.Length; i++) { tw.fadeEnd[i] = Alpha(tw.faded[i]); tw.fadeStart[i] = tw.given.x; }
			}
			else { tw.end = tw.Get(); tw.start = Mix(tw.end, tw.given, tw.axes); }
			tw.Step(0);
		}
		// Time 0 with no delay applies in the call; a ...From goes back on its first frame.
		else if (tw.time <= 0 && tw.delay <= 0) tw.Run();
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay - 1e-4f) { if (from) Step(0); return; }
		Run();
	}

	void Run()
	{
		if (!begun) Begin();
		float t = elapsed - delay;
		if (loop == 0 && t >= time - 1e-4f) { Step(1); End(); if (onComplete != null) messageTarget.SendMessage(onComplete); return; }
		float p = time <= 0 ? 1 : t / time;
		if (loop == 1) p %= 1;
		if (loop == 2) { p %= 2; if (p > 1) p = 2 - p; }
		Step(p);
	}

	/// <summary>A tween starts once its delay is over: a To or By from the value found then, a ...From from its call's values.</summary>
	void Begin()
	{
		begun = true;
		EndOthers();
		if (from) return;
		if (kind == Kind.Fade)
		{
			Gather();
			for (int i = 0; i < faded.Length; i++) { fadeStart[i] = Alpha(faded[i]); fadeEnd[i] = given.x; }
			return;
		}
		if (kind == Kind.Value || kind == Kind.Shake) return;
		start = Get();
		if (by) end = start + (kind == Kind.Rotate ? given * 360 : given);
		else if (kind == Kind.Rotate) end = start + new Vector3(Turn(start.x, given.x), Turn(start.y, given.y), Turn(start.z, given.z));
		else end = Mix(start, given, axes);
	}

	void Step(float p)
	{
		switch (kind)
		{
			case Kind.Fade:
				for (int i = 0; i < faded.Length; i++) SetAlpha(faded[i], fadeStart[i] + (fadeEnd[i] - fadeStart[i]) * p);
				break;
			case Kind.Value:
				messageTarget.SendMessage(onUpdate, start.x + (end.x - start.x) * p);
				break;
			case Kind.Shake:
				Vector3 shake = new Vector3(UnityEngine.Random.Range(-given.x, given.x), UnityEngine.Random.Range(-given.y, given.y), UnityEngine.Random.Range(-given.z, given.z)) * (1 - p);
				Set(Get() - offset + shake);
				offset = shake;
				break;
			default:
				Set(Vector3.Lerp(start, end, p));
				break;
		}
	}

	/// <summary>A tween that starts ends the object's running tweens of its kind, but for looping ones.</summary>
	void EndOthers()
	{
		foreach (iTween tw in GetComponentsInChildren<iTween>(true))
			if (tw.gameObject == gameObject && tw != this && tw.kind == kind && tw.begun && !tw.done && tw.loop == 0) tw.End();
	}

	void End()
	{
		done = true;
		enabled = false;
		Destroy(this);
	}

	Vector3 Get()
	{
		if (kind == Kind.Scale) return transform.localScale;
		if (kind == Kind.Rotate) return local ? transform.localEulerAngles : transform.eulerAngles;
		return local ? transform.localPosition : transform.position;
	}

	/// <summary>Writes only the axes the tween was given, so tweens on other axes run beside it.</summary>
	void Set(Vector3 value)
	{
		if (kind != Kind.Shake) value = Mix(Get(), value, axes);
		if (kind == Kind.Scale) transform.localScale = value;
		else if (kind == Kind.Rotate) { if (local) transform.localEulerAngles = value; else transform.eulerAngles = value; }
		else if (local) transform.localPosition = value;
		else transform.position = value;
	}

	/// <summary>The sprites, text meshes and other renderers' materials of the object and its children.</summary>
	void Gather()
	{
		Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
		TextMesh[] texts = GetComponentsInChildren<TextMesh>(true);
		faded = new Component[renderers.Length + texts.Length];
		renderers.CopyTo(faded, 0);
		texts.CopyTo(faded, renderers.Length);
		fadeStart = new float[faded.Length];
		fadeEnd = new float[faded.Length];
	}

	static float Alpha(Component c)
	{
		if (c is SpriteRenderer) return ((SpriteRenderer)c).color.a;
		if (c is TextMesh) return ((TextMesh)c).color.a;
		return ((Renderer)c).material.color.a;
	}

	static void SetAlpha(Component c, float a)
	{
		if (c is SpriteRenderer) { SpriteRenderer s = (SpriteRenderer)c; Color k = s.color; k.a = a; s.color = k; }
		else if (c is TextMesh) { TextMesh t = (TextMesh)c; Color k = t.color; k.a = a; t.color = k; }
		else { Material m = ((Renderer)c).material; Color k = m.color; k.a = a; m.color = k; }
	}

	static Vector3 Mix(Vector3 current, Vector3 value, bool[] use)
	{
		return new Vector3(use[0] ? value.x : current.x, use[1] ? value.y : current.y, use[2] ? value.z : current.z);
	}

	/// <summary>The shorter way round from one angle to another, in degrees.</summary>
	static float Turn(float from, float to)
	{
		float d = ((to - from) % 360 + 360) % 360;
		return d > 180 ? d - 360 : d;
	}

	static float F(object o) { return o == null ? 0 : Convert.ToSingle(o); }
}
