using UnityEngine;
using System.IO;

/// <summary>
/// Moves the object (a camera) along the points at moveSpeed units per second, wrapping at the
/// ends. While MotionRecord records, the free rotation and zoom are applied and kept per point;
/// with extraRotation / extraZoom the values saved by MotionRecord are played back.
/// </summary>
[System.Serializable]
public class PathFollow : MonoBehaviour
{
	public Transform[] points;
	public Direction direction = Direction.Forward;
	public float moveSpeed = 5;
	// Each segment starts slowly (easeIn) and/or ends slowly (easeOut).
	public bool easeIn = false;
	public bool easeOut = false;
	public bool extraRotation = false;
	public bool extraZoom = false;

	public int pointcount;
	public int count; // the point last passed
	public int dir; // 1 forward, -1 backward
	public float t; // 0..1 from count to the next point
	public Vector3[] pathRotation;
	public Vector3[] pathBezierRotation;
	public float[] pathZoom;

	// Runs before MotionRecord.Start, which reads the loaded arrays and originalZoom.
	public virtual void Awake()
	{
		MotionRecord.originalZoom = MotionRecord.cameraZoom = camera ? camera.fieldOfView : 60;
		pointcount = points == null ? 0 : points.Length;
		if (extraRotation || extraZoom)
			LoadFile();
		EnsureRecordArrays();
		count = direction == Direction.Forward ? 0 : pointcount - 1;
		t = 0;
		ComputePoints();
	}

	public virtual void CheckPoints()
	{
		if (pointcount == 0) { count = 0; return; }
		count = ((count % pointcount) + pointcount) % pointcount;
	}

	public virtual void ComputePoints()
	{
		pointcount = points == null ? 0 : points.Length;
		dir = direction == Direction.Forward ? 1 : -1;
		CheckPoints();
		pathRotation = new Vector3[pointcount];
		pathZoom = new float[pointcount];
		pathBezierRotation = new Vector3[pointcount];
		for (int i = 0; i < pointcount; i++)
		{
			if (MotionRecord.extraRotation != null && i < MotionRecord.extraRotation.Length)
				pathRotation[i] = MotionRecord.extraRotation[i];
			pathZoom[i] = (MotionRecord.zoom != null && i < MotionRecord.zoom.Length) ? MotionRecord.zoom[i] : MotionRecord.originalZoom;
		}
		// Midway between a point's rotation and the next one's, as MotionRecord.LeaveEditMode
		// computes it.
		for (int i = 0; i < pointcount; i++)
			pathBezierRotation[i] = Vector3.Lerp(pathRotation[i], pathRotation[Next(i)], 0.5f);
	}

	public virtual void Update()
	{
		if (pointcount == 0) return;
		CheckPoints();

		float step = moveSpeed * Time.deltaTime;
		for (int n = 0; n < pointcount && step > 0; n++)
		{
			float length = Vector3.Distance(Point(count), Point(Next(count)));
			float left = (1 - t) * length;
			if (step < left) { t += step / length; break; }
			step -= left;
			t = 0;
			count = Next(count);
			if (MotionRecord.recording) RecordPoint();
		}

		int next = Next(count);
		float s = t;
		if (easeIn && easeOut) s = t * t * (3 - 2 * t);
		else if (easeIn) s = t * t;
		else if (easeOut) s = 1 - (1 - t) * (1 - t);
		transform.position = Vector3.Lerp(Point(count), Point(next), s);

		Vector3 extra = Vector3.zero;
		if (extraRotation)
			extra = (1 - t) * (1 - t) * pathRotation[count] + 2 * (1 - t) * t * pathBezierRotation[count] + t * t * pathRotation[next];
		if (MotionRecord.recording)
			extra += new Vector3(MotionRecord.xRotation, MotionRecord.yRotation, MotionRecord.zRotation);
		Vector3 facing = Point(next) - Point(count);
		Quaternion look = facing == Vector3.zero ? Quaternion.identity : Quaternion.LookRotation(facing);
		transform.rotation = look * Quaternion.Euler(extra);

		if (!camera) return;
		if (extraZoom)
			camera.fieldOfView = Mathf.Lerp(pathZoom[count], pathZoom[next], t);
		else if (MotionRecord.recording)
			camera.fieldOfView = MotionRecord.cameraZoom;
	}

	private int Next(int i)
	{
		return ((i + dir) % pointcount + pointcount) % pointcount;
	}

	private Vector3 Point(int i)
	{
		return points[i].position;
	}

	// Keeps the free values of the point just reached; played-back channels are left as loaded.
	private void RecordPoint()
	{
		EnsureRecordArrays();
		if (!extraRotation)
			MotionRecord.extraRotation[count] = new Vector3(MotionRecord.xRotation, MotionRecord.yRotation, MotionRecord.zRotation);
		if (!extraZoom)
			MotionRecord.zoom[count] = MotionRecord.cameraZoom;
	}

	private void EnsureRecordArrays()
	{
		if (MotionRecord.extraRotation == null || MotionRecord.extraRotation.Length != pointcount)
			MotionRecord.extraRotation = new Vector3[pointcount];
		if (MotionRecord.zoom == null || MotionRecord.zoom.Length != pointcount)
		{
			MotionRecord.zoom = new float[pointcount];
			for (int i = 0; i < pointcount; i++)
				MotionRecord.zoom[i] = MotionRecord.originalZoom;
		}
	}

	// Reads the file MotionRecord.EndRecording writes: x y z triples on one line, a separator
	// line, then one zoom per point.
	private void LoadFile()
	{
		MotionRecord recorder = (MotionRecord)GetComponent(typeof(MotionRecord));
		string file = (recorder ? recorder.fileName : "PathRotation") + ".txt";
		if (!File.Exists(file))
		{
			print("No recorded path " + file + "; extra rotation and zoom are off.");
			extraRotation = extraZoom = false;
			return;
		}
		string[] lines = File.ReadAllLines(file);
		string rotations = string.Empty;
		string zooms = string.Empty;
		bool below = false;
		foreach (string line in lines)
		{
			if (line.Contains("-----")) below = true;
			else if (below) zooms += " " + line;
			else rotations += " " + line;
		}
		float[] r = Numbers(rotations);
		float[] z = Numbers(zooms);
		MotionRecord.extraRotation = new Vector3[pointcount];
		MotionRecord.zoom = new float[pointcount];
		for (int i = 0; i < pointcount; i++)
		{
			if (3 * i + 2 < r.Length)
				MotionRecord.extraRotation[i] = new Vector3(r[3 * i], r[3 * i + 1], r[3 * i + 2]);
			MotionRecord.zoom[i] = i < z.Length ? z[i] : MotionRecord.originalZoom;
		}
	}

	private static float[] Numbers(string text)
	{
		string[] parts = text.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
		float[] values = new float[parts.Length];
		// EndRecording writes with the current culture, so it is read back the same way.
		for (int i = 0; i < parts.Length; i++)
			values[i] = float.Parse(parts[i]);
		return values;
	}
}
