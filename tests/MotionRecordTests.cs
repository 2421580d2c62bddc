/*
 * Two scenarios check PathFollow and MotionRecord together. Keys held while the camera travels a
 * three-point path change its yaw and field of view, and pressing q writes PathRotation.txt. A
 * later run with extraRotation and extraZoom on replays those values between the points. The file
 * holds nine rotation numbers on its first line, a separator line, and three zoom values on the
 * third line. Each test deletes the file in finally so a failed run does not feed the next one.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// A camera follows a path while keys turn and zoom it; "q" saves per-point values, which replay.
public class MotionRecordTests
{
    const string File_ = "PathRotation.txt";

    // A camera at the first of three points (+z 10, then +x 10), inactive until configured.
    static PathFollow Build(bool replay)
    {
        Engine.Reset();
        // recording, extraRotation and zoom are static, so they are cleared here; otherwise values
        // from a previous test would carry over.
        MotionRecord.recording = false;
        MotionRecord.extraRotation = null;
        MotionRecord.zoom = null;
        // These GUIText objects are looked up by name; the save checks read MotionRecordGUI's
        // text.
        foreach (var name in new[] { "MotionRecordGUI", "MotionGUI-Percent", "MotionGUI-Help" })
            new GameObject(name).AddComponent<GUIText>();
        var points = new[] { Vector3.zero, new Vector3(0, 0, 10), new Vector3(10, 0, 10) }
            .Select(p => { var g = new GameObject("P"); g.transform.position = p; return g.transform; }).ToArray();
        var go = Scene.Inactive("Cam", Vector3.zero, typeof(Camera), typeof(PathFollow), typeof(MotionRecord));
        var path = go.GetComponent<PathFollow>();
        path.points = points;
        // At 10 units per second each 10-unit leg takes one second, so the camera reaches the
        // second point at 1 s and the third at 2 s.
        path.moveSpeed = 10;
        // false records new values, and true replays the values loaded from the file.
        path.extraRotation = path.extraZoom = replay;
        go.active = true;
        return path;
    }

    /// <summary>
    /// Holds the key for exactly one frame, then releases it and steps once more so the key-up
    /// frame is seen too.
    /// </summary>
    static void Press(string key)
    {
        Input.SetKey(key, true);
        Engine.Step();
        Input.SetKey(key, false);
        Engine.Step();
    }

    [Fact]
    public void RecordsRotationAndZoomPerPointAndReplaysThem()
    {
        try
        {
            var path = Build(false);
            Input.SetKey("d", true);
            Input.SetKey("[", true);
            Engine.Run(3.5f);
            Assert.True(path.transform.eulerAngles.y > 1);
            // Holding [ drives the field of view, and the camera must match
            // MotionRecord.cameraZoom.
            Assert.Equal(MotionRecord.cameraZoom, path.camera.fieldOfView);
            Input.SetKey("d", false);
            Input.SetKey("[", false);
            Press("q");
            Engine.Run(1);
            Assert.Equal("Saved", GameObject.Find("MotionRecordGUI").guiText.text);

            string[] lines = File.ReadAllLines(File_);
            float[] rot = lines[0].Split(' ').Select(float.Parse).ToArray();
            // Index 1 is the separator line, so the zoom values are read from index 2.
            float[] zoom = lines[2].Split(' ').Select(float.Parse).ToArray();
            // Nine floats are x, y and z for each of the three points, and the three zooms are one
            // per point.
            Assert.Equal(9, rot.Length);
            Assert.Equal(3, zoom.Length);
            Assert.InRange(rot[4], 19, 21); // y at the second point, 1 s in at 20 degrees/s
            // The zoom recorded at the second point must be about 80.
            Assert.InRange(zoom[1], 79, 81);

            // Halfway from the second point to the third, the camera faces +x turned by the mean.
            path = Build(true);
            Engine.Run(1.5f);
            // At 1.5 s the camera is midway along the second leg, so its field of view must be the
            // mean of the zooms at points two and three, within 1.
            Assert.InRange(path.camera.fieldOfView, (zoom[1] + zoom[2]) / 2 - 1, (zoom[1] + zoom[2]) / 2 + 1);
            // The second leg runs along +x, which gives a base yaw of 90 degrees. The mean of the
            // recorded y rotations at points two and three is added to that base.
            Assert.InRange(path.transform.eulerAngles.y, 90 + (rot[4] + rot[7]) / 2 - 1, 90 + (rot[4] + rot[7]) / 2 + 1);
        }
        finally { File.Delete(File_); }
    }

    [Fact]
    public void EditKeysStopOnPointsAndStoreTheEditedRotation()
    {
        try
        {
            // The preloaded file holds y rotations 0, 10 and 20 at the three points, then the
            // separator, then zooms of 60, 70 and 80.
            File.WriteAllText(File_, "0 0 0 0 10 0 0 20 0\n-----\n60 70 80");
            var path = Build(true);
            Engine.Step();
            // Pressing e enters edit mode: movement stops, with moveSpeed at 0, and the camera
            // sits at point index 0.
            Press("e");
            Assert.Equal(0, path.moveSpeed);
            Assert.Equal(0, path.count);
            Input.SetKey("a", true);
            // Holding a for half a second turns the camera by about -10 degrees. Pressing up
            // stores that as point 0's extra rotation and steps to point 1.
            Engine.Run(0.5f);
            Input.SetKey("a", false);
            Press("up");
            Assert.InRange(MotionRecord.extraRotation[0].y, -11, -9);
            Assert.Equal(1, path.count);
            // yRotation now shows the stored y for point 1, which is the 10 from the file.
            Assert.Equal(10, MotionRecord.yRotation);
            Press("down");
            Assert.Equal(0, path.count);
            Press("e");
            // Leaving edit mode restores the speed of 10 and turns replay on, with the edited -10
            // now in pathRotation for point 0.
            Assert.Equal(10, path.moveSpeed);
            Assert.True(path.extraRotation);
            Assert.Equal(-10, path.pathRotation[0].y, 0);

            // A file that can't be written is not reported as saved.
            path.GetComponent<MotionRecord>().fileName = Path.Combine("no such folder", "PathRotation");
            Press("q");
            // An unwritable path leaves the status text empty instead of showing Saved.
            Assert.Equal("", GameObject.Find("MotionRecordGUI").guiText.text);
        }
        finally { File.Delete(File_); }
    }
}
