// Stand-in for iTween, the third-party tween library the scripts call. A small replacement written
// from those calls: only the members src/ uses. A tween is an iTween component on the target that
// waits "delay", runs "time" seconds (linear or cubic ease-in, optionally ping-pong), sets the exact
// final value, sends "oncomplete" and removes itself. Paths are straight polylines, punch is a
// decaying sine, shake is random. Keys read: a r g b alpha amount audioclip audiosource color delay
// easetype includechildren ignoretimescale islocal looktarget looptype movetopath path pitch
// position rotation scale time volume x y z oncomplete oncompleteparams oncompletetarget onupdate; the rest (axis,
// depth, line, lookahead, looktime, namedcolorvalue, percent, space, target, texture, type) have no
// effect here.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these two curves exist here. Any other easetype name falls back to linear through
	/// Parse, and linear is also the default, whereas iTween offers many more curves and defaults
	/// to easeOutExpo.
	/// </summary>
	public enum EaseType { linear, easeInCubic }
	/// <summary>
	/// There is no loop value here, so a "loop" looptype parses to none and the tween runs once,
	/// whereas iTween restarts it.
	/// </summary>
	public enum LoopType { none, pingPong }

	/// <summary>What is tweened ("move", "fade", ...) and how ("to", "from", ...); Pause, Resume and
	/// Stop match a type against type + method.</summary>
	public string type, method;
	float time, delay, elapsed, lastRealtime;
	bool ignoreTimeScale, pingPong, done;
	EaseType ease;
	string onComplete, onUpdate;
	object onCompleteParams;
	GameObject receiver;
	// Called once the delay is over: reads the start value and returns the setter for an eased 0..1.
	Func<Action<float>> begin;
	Action<float> apply;

	/// <summary>A tweened value as floats: a vector's xyz, the rgba of each colour, volume and pitch.
	/// angles: lerp each float the short way round 360.</summary>
	class Prop
	{
		public Func<float[]> get;
		public Action<float[]> set;
		public bool angles;
	}

	static readonly System.Random random = new System.Random();
	static GameObject cameraFade;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		// An odd trailing argument is dropped here, whereas iTween logs an error and returns null
		// when the count is odd.
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	// ---- Audio: the AudioSource's volume and pitch ----
	public static void AudioFrom(GameObject target, Hashtable args) { From(target, args, "audio", AudioProp(target, args), AudioTarget(args)); }
	public static void AudioTo(GameObject target, Hashtable args) { To(target, args, "audio", "to", AudioProp(target, args), AudioTarget(args)); }
	public static void AudioUpdate(GameObject target, Hashtable args) { Step(args, AudioProp(target, args), AudioTarget(args)); }
	public static void AudioFrom(GameObject target, float volume, float pitch, float time) { AudioFrom(target, Hash("volume", volume, "pitch", pitch, "time", time)); }
	public static void AudioTo(GameObject target, float volume, float pitch, float time) { AudioTo(target, Hash("volume", volume, "pitch", pitch, "time", time)); }
	public static void AudioUpdate(GameObject target, float volume, float pitch, float time) { AudioUpdate(target, Hash("volume", volume, "pitch", pitch, "time", time)); }

	// ---- Color and Fade: renderer material, GUITexture or GUIText colours ----
	public static void ColorFrom(GameObject target, Hashtable args) { From(target, args, "color", ColorProp(target, args), ColorTarget(args, false)); }
	public static void ColorTo(GameObject target, Hashtable args) { To(target, args, "color", "to", ColorProp(target, args), ColorTarget(args, false)); }
	public static void ColorUpdate(GameObject target, Hashtable args) { Step(args, ColorProp(target, args), ColorTarget(args, false)); }
	public static void ColorFrom(GameObject target, Color color, float time) { ColorFrom(target, Hash("color", color, "time", time)); }
	public static void ColorTo(GameObject target, Color color, float time) { ColorTo(target, Hash("color", color, "time", time)); }
	public static void ColorUpdate(GameObject target, Color color, float time) { ColorUpdate(target, Hash("color", color, "time", time)); }

	public static void FadeFrom(GameObject target, Hashtable args) { From(target, args, "fade", ColorProp(target, args), ColorTarget(args, true)); }
	public static void FadeTo(GameObject target, Hashtable args) { To(target, args, "fade", "to", ColorProp(target, args), ColorTarget(args, true)); }
	public static void FadeUpdate(GameObject target, Hashtable args) { Step(args, ColorProp(target, args), ColorTarget(args, true)); }
	public static void FadeFrom(GameObject target, float alpha, float time) { FadeFrom(target, Hash("alpha", alpha, "time", time)); }
	public static void FadeTo(GameObject target, float alpha, float time) { FadeTo(target, Hash("alpha", alpha, "time", time)); }
	public static void FadeUpdate(GameObject target, float alpha, float time) { FadeUpdate(target, Hash("alpha", alpha, "time", time)); }

	// ---- Look: turn to face looktarget ----
	public static void LookFrom(GameObject target, Hashtable args) { From(target, args, "look", RotationProp(target, null, true), LookTarget(target, args)); }
	public static void LookTo(GameObject target, Hashtable args) { To(target, args, "look", "to", RotationProp(target, null, true), LookTarget(target, args)); }
	public static void LookUpdate(GameObject target, Hashtable args) { Step(args, RotationProp(target, null, true), LookTarget(target, args)); }
	public static void LookFrom(GameObject target, Vector3 looktarget, float time) { LookFrom(target, Hash("looktarget", looktarget, "time", time)); }
	public static void LookTo(GameObject target, Vector3 looktarget, float time) { LookTo(target, Hash("looktarget", looktarget, "time", time)); }
	public static void LookUpdate(GameObject target, Vector3 looktarget, float time) { LookUpdate(target, Hash("looktarget", looktarget, "time", time)); }

	// ---- Move: position, or localPosition with islocal ----
	public static void MoveTo(GameObject target, Hashtable args)
	{
		// Only a Transform[] counts as a path here. A Vector3[] path, which iTween also accepts,
		// fails this cast, and the call becomes a plain move toward "position".
		Transform[] path = Get(args, "path") as Transform[];
		if (path == null || path.Length == 0)
		{
			To(target, args, "move", "to", PositionProp(target, args), VecTarget(args, "position"));
			return;
		}
		Transform tr = target.transform;
		Launch(target, args, "move", "to", () =>
		{
			List<Vector3> points = new List<Vector3>(Points(path));
			if (Bool(args, "movetopath", true)) points.Insert(0, tr.position);
			Vector3[] line = points.ToArray();
			return t => tr.position = PathPoint(line, t);
		});
	}
	public static void MoveFrom(GameObject target, Hashtable args) { From(target, args, "move", PositionProp(target, args), VecTarget(args, "position")); }
	public static void MoveAdd(GameObject target, Hashtable args) { To(target, args, "move", "add", PositionProp(target, args), AddTarget(args, 1)); }
	public static void MoveBy(GameObject target, Hashtable args) { To(target, args, "move", "by", PositionProp(target, args), AddTarget(args, 1)); }
	public static void MoveUpdate(GameObject target, Hashtable args) { Step(args, PositionProp(target, args), VecTarget(args, "position")); }
	public static void MoveFrom(GameObject target, Vector3 position, float time) { MoveFrom(target, Hash("position", position, "time", time)); }
	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
	public static void MoveAdd(GameObject target, Vector3 amount, float time) { MoveAdd(target, Hash("amount", amount, "time", time)); }
	public static void MoveBy(GameObject target, Vector3 amount, float time) { MoveBy(target, Hash("amount", amount, "time", time)); }
	public static void MoveUpdate(GameObject target, Vector3 position, float time) { MoveUpdate(target, Hash("position", position, "time", time)); }

	// ---- Rotate: eulerAngles, or localEulerAngles with islocal; By is in full turns ----
	public static void RotateFrom(GameObject target, Hashtable args) { From(target, args, "rotate", RotationProp(target, args, true), VecTarget(args, "rotation")); }
	public static void RotateTo(GameObject target, Hashtable args) { To(target, args, "rotate", "to", RotationProp(target, args, true), VecTarget(args, "rotation")); }
	public static void RotateAdd(GameObject target, Hashtable args) { To(target, args, "rotate", "add", RotationProp(target, args, false), AddTarget(args, 1)); }
	public static void RotateBy(GameObject target, Hashtable args) { To(target, args, "rotate", "by", RotationProp(target, args, false), AddTarget(args, 360)); }
	public static void RotateUpdate(GameObject target, Hashtable args) { Step(args, RotationProp(target, args, true), VecTarget(args, "rotation")); }
	public static void RotateFrom(GameObject target, Vector3 rotation, float time) { RotateFrom(target, Hash("rotation", rotation, "time", time)); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
	public static void RotateAdd(GameObject target, Vector3 amount, float time) { RotateAdd(target, Hash("amount", amount, "time", time)); }
	public static void RotateBy(GameObject target, Vector3 amount, float time) { RotateBy(target, Hash("amount", amount, "time", time)); }
	public static void RotateUpdate(GameObject target, Vector3 rotation, float time) { RotateUpdate(target, Hash("rotation", rotation, "time", time)); }

	// ---- Scale: localScale; By multiplies ----
	public static void ScaleFrom(GameObject target, Hashtable args) { From(target, args, "scale", ScaleProp(target), VecTarget(args, "scale")); }
	public static void ScaleTo(GameObject target, Hashtable args) { To(target, args, "scale", "to", ScaleProp(target), VecTarget(args, "scale")); }
	public static void ScaleAdd(GameObject target, Hashtable args) { To(target, args, "scale", "add", ScaleProp(target), AddTarget(args, 1)); }
	public static void ScaleBy(GameObject target, Hashtable args) { To(target, args, "scale", "by", ScaleProp(target), current => Vec(Vector3.Scale(Vec(current), AmountOrXYZ(args, 1)))); }
	public static void ScaleUpdate(GameObject target, Hashtable args) { Step(args, ScaleProp(target), VecTarget(args, "scale")); }
	public static void ScaleFrom(GameObject target, Vector3 scale, float time) { ScaleFrom(target, Hash("scale", scale, "time", time)); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
	public static void ScaleAdd(GameObject target, Vector3 amount, float time) { ScaleAdd(target, Hash("amount", amount, "time", time)); }
	public static void ScaleBy(GameObject target, Vector3 amount, float time) { ScaleBy(target, Hash("amount", amount, "time", time)); }
	public static void ScaleUpdate(GameObject target, Vector3 scale, float time) { ScaleUpdate(target, Hash("scale", scale, "time", time)); }

	// ---- Punch and Shake: displaced by amount, fading out, back at the start value at the end ----
	public static void PunchPosition(GameObject target, Hashtable args) { Jolt(target, args, "punch", "position", PositionProp(target, args), false); }
	public static void PunchRotation(GameObject target, Hashtable args) { Jolt(target, args, "punch", "rotation", RotationProp(target, args, false), false); }
	public static void PunchScale(GameObject target, Hashtable args) { Jolt(target, args, "punch", "scale", ScaleProp(target), false); }
	public static void ShakePosition(GameObject target, Hashtable args) { Jolt(target, args, "shake", "position", PositionProp(target, args), true); }
	public static void ShakeRotation(GameObject target, Hashtable args) { Jolt(target, args, "shake", "rotation", RotationProp(target, args, false), true); }
	public static void ShakeScale(GameObject target, Hashtable args) { Jolt(target, args, "shake", "scale", ScaleProp(target), true); }
	public static void PunchPosition(GameObject target, Vector3 amount, float time) { PunchPosition(target, Hash("amount", amount, "time", time)); }
	public static void PunchRotation(GameObject target, Vector3 amount, float time) { PunchRotation(target, Hash("amount", amount, "time", time)); }
	public static void PunchScale(GameObject target, Vector3 amount, float time) { PunchScale(target, Hash("amount", amount, "time", time)); }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { ShakePosition(target, Hash("amount", amount, "time", time)); }
	public static void ShakeRotation(GameObject target, Vector3 amount, float time) { ShakeRotation(target, Hash("amount", amount, "time", time)); }
	public static void ShakeScale(GameObject target, Vector3 amount, float time) { ShakeScale(target, Hash("amount", amount, "time", time)); }

	// ---- Stab: play audioclip once after the delay, then complete when it has played (length / pitch) ----
	public static void Stab(GameObject target, Hashtable args)
	{
		AudioSource source = Get(args, "audiosource") as AudioSource;
		if (source == null) source = target.audio;
		if (source == null) source = target.AddComponent<AudioSource>();
		AudioClip clip = Get(args, "audioclip") as AudioClip;
		iTween tween = null;
		tween = Launch(target, args, "stab", "", () =>
		{
			source.volume = Float(args, "volume", source.volume);
			source.pitch = Float(args, "pitch", source.pitch);
			if (clip != null) source.PlayOneShot(clip);
			tween.time = clip != null ? clip.length / source.pitch : 0;
			return t => { };
		});
	}
	public static void Stab(GameObject target, AudioClip audioclip, float delay) { Stab(target, Hash("audioclip", audioclip, "delay", delay)); }

	// ---- Camera fade: a full-screen GUITexture whose alpha tweens ----
	public static GameObject CameraFadeAdd(Texture2D texture, int depth)
	{
		if (cameraFade == null)
		{
			cameraFade = new GameObject("iTween Camera Fade");
			cameraFade.AddComponent<GUITexture>().color = new Color(0.5f, 0.5f, 0.5f, 0);
		}
		cameraFade.transform.position = new Vector3(0, 0, depth);
		cameraFade.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		cameraFade.guiTexture.texture = texture;
		return cameraFade;
	}
	public static void CameraFadeDepth(int depth)
	{
		if (cameraFade != null) cameraFade.transform.position = new Vector3(0, 0, depth);
	}
	public static void CameraFadeSwap(Texture2D texture)
	{
		if (cameraFade != null) cameraFade.guiTexture.texture = texture;
	}
	public static void CameraFadeDestroy()
	{
		if (cameraFade != null) Destroy(cameraFade);
		cameraFade = null;
	}
	public static void CameraFadeFrom(float amount, float time)
	{
		if (cameraFade == null) return;
		Hashtable args = Hash("alpha", amount, "time", time);
		From(cameraFade, args, "camerafade", ColorProp(cameraFade, args), ColorTarget(args, true));
	}
	public static void CameraFadeTo(float amount, float time)
	{
		if (cameraFade == null) return;
		Hashtable args = Hash("alpha", amount, "time", time);
		To(cameraFade, args, "camerafade", "to", ColorProp(cameraFade, args), ColorTarget(args, true));
	}

	// ---- Lines and paths (straight segments) ----
	public static void DrawLine(Transform[] line) { Draw(line); }
	public static void DrawLine(Transform[] line, Color color) { Gizmos.color = color; Draw(line); }
	public static void DrawPath(Transform[] path) { Draw(path); }
	public static void DrawPath(Transform[] path, Color color) { Gizmos.color = color; Draw(path); }
	static void Draw(Transform[] points)
	{
		if (points == null) return;
		for (int i = 1; i < points.Length; i++) Gizmos.DrawLine(points[i - 1].position, points[i].position);
	}
	public static void PutOnPath(GameObject target, Transform[] path, float percent) { PutOnPath(target.transform, path, percent); }
	public static void PutOnPath(Transform target, Transform[] path, float percent)
	{
		if (path != null && path.Length > 0) target.position = PathPoint(Points(path), percent);
	}
	static Vector3[] Points(Transform[] path)
	{
		Vector3[] points = new Vector3[path.Length];
		for (int i = 0; i < path.Length; i++) points[i] = path[i].position;
		return points;
	}
	// The point that fraction of the way along the polyline's length.
	static Vector3 PathPoint(Vector3[] points, float percent)
	{
		float total = 0;
		for (int i = 1; i < points.Length; i++) total += Vector3.Distance(points[i - 1], points[i]);
		float left = Mathf.Clamp01(percent) * total;
		for (int i = 1; i < points.Length; i++)
		{
			float length = Vector3.Distance(points[i - 1], points[i]);
			if (length > 0 && left <= length) return Vector3.Lerp(points[i - 1], points[i], left / length);
			left -= length;
		}
		return points[points.Length - 1];
	}

	// ---- Pause, Resume, Stop: every tween in the scene, or the target's (and its children's) ----
	public static void Pause() { Each(null, null, false, Pause); }
	public static void Pause(GameObject target) { Each(target, null, false, Pause); }
	public static void Pause(GameObject target, bool includechildren) { Each(target, null, includechildren, Pause); }
	public static void Pause(GameObject target, string type) { Each(target, type, false, Pause); }
	public static void Pause(GameObject target, string type, bool includechildren) { Each(target, type, includechildren, Pause); }
	public static void Pause(string type) { Each(null, type, false, Pause); }
	public static void Resume() { Each(null, null, false, Resume); }
	public static void Resume(GameObject target) { Each(target, null, false, Resume); }
	public static void Resume(GameObject target, bool includechildren) { Each(target, null, includechildren, Resume); }
	public static void Resume(GameObject target, string type) { Each(target, type, false, Resume); }
	public static void Resume(GameObject target, string type, bool includechildren) { Each(target, type, includechildren, Resume); }
	public static void Resume(string type) { Each(null, type, false, Resume); }
	public static void Stop() { Each(null, null, false, Stop); }
	public static void Stop(GameObject target) { Each(target, null, false, Stop); }
	public static void Stop(GameObject target, bool includechildren) { Each(target, null, includechildren, Stop); }
	public static void Stop(GameObject target, string type) { Each(target, type, false, Stop); }
	public static void Stop(GameObject target, string type, bool includechildren) { Each(target, type, includechildren, Stop); }

	static void Pause(iTween tween) { tween.enabled = false; }
	static void Resume(iTween tween) { tween.enabled = true; }
	static void Stop(iTween tween)
	{
		tween.done = true;
		Destroy(tween);
	}
	static void Each(GameObject target, string type, bool includechildren, Action<iTween> action)
	{
		List<iTween> tweens = new List<iTween>();
		if (target == null)
			foreach (UnityEngine.Object o in FindObjectsOfType(typeof(iTween))) tweens.Add((iTween)o);
		else
			Collect(target.transform, includechildren, tweens);
		foreach (iTween tween in tweens)
			if (type == null || (tween.type + tween.method).ToLower().StartsWith(type.ToLower())) action(tween);
	}
	static void Collect(Transform t, bool children, List<iTween> tweens)
	{
		foreach (iTween tween in t.gameObject.GetComponents<iTween>()) tweens.Add(tween);
		if (children) foreach (Transform child in t) Collect(child, true, tweens);
	}

	// ---- The running tween ----
	void OnEnable()
	{
		lastRealtime = Time.realtimeSinceStartup;
	}

	void Update()
	{
		if (done || begin == null) return;
		float now = Time.realtimeSinceStartup;
		float dt = ignoreTimeScale ? now - lastRealtime : Time.deltaTime;
		lastRealtime = now;
		if (delay > 0)
		{
			delay -= dt;
			if (delay > 0) return;
			dt = -delay;
			delay = 0;
		}
		if (apply == null) apply = begin();
		elapsed += dt;
		float t = time > 0 ? elapsed / time : 1;
		// A ping-pong tween never finishes here: it swings on until it is stopped and never sends
		// oncomplete, whereas iTween sends oncomplete each time a leg ends.
		if (pingPong)
		{
			t %= 2;
			apply(Ease(t <= 1 ? t : 2 - t));
			Send(onUpdate);
		}
		else if (t < 1)
		{
			apply(Ease(t));
			Send(onUpdate);
		}
		else
		{
			apply(1);
			done = true;
			Send(onUpdate);
			Send(onComplete, onCompleteParams);
			Destroy(this);
		}
	}

	float Ease(float t)
	{
		return ease == EaseType.easeInCubic ? t * t * t : t;
	}

	void Send(string message, object value = null)
	{
		if (!string.IsNullOrEmpty(message) && receiver != null) receiver.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	static iTween Launch(GameObject target, Hashtable args, string type, string method, Func<Action<float>> begin)
	{
		// Earlier tweens of the same type on the target keep running and writing the same value,
		// whereas iTween's conflict check removes the older one.
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.method = method;
		tween.begin = begin;
		tween.time = Float(args, "time", 1);
		tween.delay = Float(args, "delay", 0);
		tween.ease = Parse(args, "easetype", EaseType.linear);
		tween.pingPong = Parse(args, "looptype", LoopType.none) == LoopType.pingPong;
		tween.ignoreTimeScale = Bool(args, "ignoretimescale", false);
		tween.onComplete = Get(args, "oncomplete") as string;
		tween.onCompleteParams = Get(args, "oncompleteparams");
		tween.onUpdate = Get(args, "onupdate") as string;
		tween.receiver = Get(args, "oncompletetarget") as GameObject;
		if (tween.receiver == null) tween.receiver = target;
		return tween;
	}

	// To: from the value when the delay ends to target(that value).
	static void To(GameObject target, Hashtable args, string type, string method, Prop prop, Func<float[], float[]> to)
	{
		Launch(target, args, type, method, () =>
		{
			float[] start = prop.get(), end = to(start);
			return t => prop.set(Lerp(start, end, t, prop.angles));
		});
	}

	// From: jump to target(current value) now, then tween back to the current value.
	static void From(GameObject target, Hashtable args, string type, Prop prop, Func<float[], float[]> from)
	{
		float[] end = prop.get();
		prop.set(from(end));
		Launch(target, args, type, "from", () =>
		{
			float[] start = prop.get();
			return t => prop.set(Lerp(start, end, t, prop.angles));
		});
	}

	// Update: one step of deltaTime / time toward the target, no component.
	static void Step(Hashtable args, Prop prop, Func<float[], float[]> to)
	{
		float[] start = prop.get();
		float time = Float(args, "time", 1);
		prop.set(Lerp(start, to(start), time > 0 ? Mathf.Clamp01(Time.deltaTime / time) : 1, prop.angles));
	}

	static void Jolt(GameObject target, Hashtable args, string type, string method, Prop prop, bool shake)
	{
		float[] amount = Vec(AmountOrXYZ(args));
		Launch(target, args, type, method, () =>
		{
			float[] start = prop.get();
			return t =>
			{
				float[] v = (float[])start.Clone();
				for (int i = 0; i < 3 && t < 1; i++)
					v[i] += amount[i] * (1 - t) * (shake ? (float)(random.NextDouble() * 2 - 1) : (float)Math.Sin(t * Math.PI * 6));
				prop.set(v);
			};
		});
	}

	static float[] Lerp(float[] a, float[] b, float t, bool angles)
	{
		if (t >= 1) return (float[])b.Clone();
		float[] r = new float[a.Length];
		for (int i = 0; i < a.Length; i++)
		{
			float d = b[i] - a[i];
			if (angles) d = ((d + 180) % 360 + 360) % 360 - 180;
			r[i] = a[i] + d * t;
		}
		return r;
	}

	// ---- Properties and their targets ----
	static float[] Vec(Vector3 v) { return new float[] { v.x, v.y, v.z }; }
	static Vector3 Vec(float[] a) { return new Vector3(a[0], a[1], a[2]); }
	static Prop VecProp(Func<Vector3> get, Action<Vector3> set, bool angles)
	{
		return new Prop { get = () => Vec(get()), set = a => set(Vec(a)), angles = angles };
	}
	static Prop PositionProp(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		if (Bool(args, "islocal", false)) return VecProp(() => t.localPosition, v => t.localPosition = v, false);
		return VecProp(() => t.position, v => t.position = v, false);
	}
	static Prop RotationProp(GameObject target, Hashtable args, bool shortest)
	{
		Transform t = target.transform;
		if (Bool(args, "islocal", false)) return VecProp(() => t.localEulerAngles, v => t.localEulerAngles = v, shortest);
		return VecProp(() => t.eulerAngles, v => t.eulerAngles = v, shortest);
	}
	static Prop ScaleProp(GameObject target)
	{
		Transform t = target.transform;
		return VecProp(() => t.localScale, v => t.localScale = v, false);
	}
	static Prop AudioProp(GameObject target, Hashtable args)
	{
		AudioSource s = Get(args, "audiosource") as AudioSource;
		if (s == null) s = target.audio;
		// With no AudioSource the tween animates nothing and raises no error, whereas iTween logs
		// an error and removes the tween.
		if (s == null) return new Prop { get = () => new float[0], set = a => { } };
		return new Prop { get = () => new float[] { s.volume, s.pitch }, set = a => { s.volume = a[0]; s.pitch = a[1]; } };
	}
	// Four floats for each of the object's (and, with includechildren, its children's) colours.
	static Prop ColorProp(GameObject target, Hashtable args)
	{
		List<Func<Color>> gets = new List<Func<Color>>();
		List<Action<Color>> sets = new List<Action<Color>>();
		AddColors(target.transform, Bool(args, "includechildren", true), gets, sets);
		return new Prop
		{
			get = () =>
			{
				float[] a = new float[gets.Count * 4];
				for (int i = 0; i < gets.Count; i++)
				{
					Color c = gets[i]();
					a[i * 4] = c.r; a[i * 4 + 1] = c.g; a[i * 4 + 2] = c.b; a[i * 4 + 3] = c.a;
				}
				return a;
			},
			set = a =>
			{
				for (int i = 0; i < sets.Count; i++) sets[i](new Color(a[i * 4], a[i * 4 + 1], a[i * 4 + 2], a[i * 4 + 3]));
			}
		};
	}
	static void AddColors(Transform t, bool children, List<Func<Color>> gets, List<Action<Color>> sets)
	{
		GameObject go = t.gameObject;
		Material m = null;
		// Only the renderer's first material is tweened, and Light colours are ignored, whereas
		// iTween's colour tweens cover every material and lights as well.
		if (go.renderer != null) m = go.renderer.material;
		else if (go.guiText != null) m = go.guiText.material;
		if (m != null)
		{
			gets.Add(() => m.color);
			sets.Add(c => m.color = c);
		}
		else if (go.guiTexture != null)
		{
			GUITexture g = go.guiTexture;
			gets.Add(() => g.color);
			sets.Add(c => g.color = c);
		}
		if (children) foreach (Transform child in t) AddColors(child, true, gets, sets);
	}

	// The key's value (a Vector3, or a Transform's position, eulerAngles or localScale), then x/y/z replace single axes.
	static Func<float[], float[]> VecTarget(Hashtable args, string key)
	{
		return current =>
		{
			Vector3 v = Has(args, key) ? VecArg(Get(args, key), key) : Vec(current);
			return new float[] { Float(args, "x", v.x), Float(args, "y", v.y), Float(args, "z", v.z) };
		};
	}
	// The current value plus "amount" (or x/y/z) times scale.
	static Func<float[], float[]> AddTarget(Hashtable args, float scale)
	{
		return current => Vec(Vec(current) + AmountOrXYZ(args) * scale);
	}
	static Func<float[], float[]> LookTarget(GameObject target, Hashtable args)
	{
		return current =>
		{
			if (!Has(args, "looktarget")) return current;
			Vector3 direction = VecArg(Get(args, "looktarget"), "looktarget") - target.transform.position;
			return direction.sqrMagnitude > 0 ? Vec(Quaternion.LookRotation(direction).eulerAngles) : current;
		};
	}
	static Func<float[], float[]> AudioTarget(Hashtable args)
	{
		return current => current.Length == 0 ? current : new float[] { Float(args, "volume", current[0]), Float(args, "pitch", current[1]) };
	}
	// Fade sets alpha ("alpha", else "amount", else 0); Color takes "color", then r/g/b/a replace channels.
	static Func<float[], float[]> ColorTarget(Hashtable args, bool alphaOnly)
	{
		return current =>
		{
			float[] a = (float[])current.Clone();
			for (int i = 0; i < a.Length; i += 4)
			{
				if (alphaOnly)
				{
					a[i + 3] = Float(args, "alpha", Float(args, "amount", 0));
					continue;
				}
				if (Has(args, "color"))
				{
					Color c = (Color)Get(args, "color");
					a[i] = c.r; a[i + 1] = c.g; a[i + 2] = c.b; a[i + 3] = c.a;
				}
				a[i] = Float(args, "r", a[i]);
				a[i + 1] = Float(args, "g", a[i + 1]);
				a[i + 2] = Float(args, "b", a[i + 2]);
				a[i + 3] = Float(args, "a", a[i + 3]);
			}
			return a;
		};
	}

	// ---- Argument reading ----
	static object Get(Hashtable args, string key) { return args == null ? null : args[key]; }
	static bool Has(Hashtable args, string key) { return Get(args, key) != null; }
	static float Float(Hashtable args, string key, float otherwise) { return Has(args, key) ? Convert.ToSingle(Get(args, key)) : otherwise; }
	static bool Bool(Hashtable args, string key, bool otherwise)
	{
		object v = Get(args, key);
		if (v == null) return otherwise;
		return v is bool ? (bool)v : Convert.ToSingle(v) != 0;
	}
	// An enum value, or its name in any case ("easeincubic").
	static T Parse<T>(Hashtable args, string key, T otherwise) where T : struct
	{
		object v = Get(args, key);
		if (v is T) return (T)v;
		T value;
		return v != null && Enum.TryParse(v.ToString(), true, out value) ? value : otherwise;
	}
	// A Vector3, or a Transform read as its position, eulerAngles ("rotation") or localScale ("scale").
	static Vector3 VecArg(object v, string key)
	{
		Transform t = v as Transform;
		if (t == null) return (Vector3)v;
		return key == "rotation" ? t.eulerAngles : key == "scale" ? t.localScale : t.position;
	}
	// Axes not given are otherwise (0 to add, 1 to multiply).
	static Vector3 AmountOrXYZ(Hashtable args, float otherwise = 0)
	{
		object amount = Get(args, "amount");
		if (amount is Vector3) return (Vector3)amount;
		return new Vector3(Float(args, "x", otherwise), Float(args, "y", otherwise), Float(args, "z", otherwise));
	}
}
