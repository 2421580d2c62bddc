// The start: does the engine's part for the opening scene. It builds the title screen from src/ scripts in code,
// registers the scene that the title screen loads, moves and clicks the mouse and runs frames until that scene
// has loaded, printing what happens.
using System;
using UnityEngine;

static class Program
{
    /// <summary>
    /// The title screen gets this name through PulaCena, Main registers BuildMaze under it, and the
    /// last loop stops once loadedLevelName equals it, so all three must match.
    /// </summary>
    const string NextScene = "Labirinto";

    /// <summary>
    /// Places a GUI picture at x, y as viewport fractions, where 0.5 is the middle of the screen;
    /// Show later finds these objects by the name given here.
    /// </summary>
    static GameObject Picture(string name, float x, float y)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        go.AddComponent<GUITexture>().texture = new Texture2D(256, 64);
        return go;
    }

    static void BuildTitleScene()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

        var cursor = new GameObject("Cursor");
        // The object stays inactive while its components are added and filled, so CustomCursor's
        // Awake and OnEnable first run when it is switched on again, with both textures already
        // set.
        cursor.active = false;
        cursor.AddComponent<GUITexture>();
        var customCursor = cursor.AddComponent<CustomCursor>();
        customCursor.normalCursor = new Texture2D(32, 32);
        customCursor.overCursor = new Texture2D(32, 32);
        cursor.active = true;

        var title = new GameObject("TitleScreen");
        // Same order as for the cursor: TitleScreen wakes only after every field below has been
        // assigned.
        title.active = false;
        var screen = title.AddComponent<TitleScreen>();
        screen.splatTexture = Picture("splatTexture", 0.5f, 0.5f);
        screen.splatLine_Quadro = Picture("splatLine_Quadro", 0.5f, 0.5f);
        screen.Box_Back_01 = Picture("Box_Back_01", 0.5f, 0.4f);
        screen.Box_Line_Athena = Picture("Box_Line_Athena", 0.2f, 0.4f);
        screen.AthenaFace = Picture("AthenaFace", 0.2f, 0.6f);
        screen.Box_TitleBIG = Picture("Box_TitleBIG", 0.5f, 0.8f);
        screen.Box_TitleICabu = Picture("Box_TitleICabu", 0.5f, 0.7f);
        screen.Box_NuPHG = Picture("Box_NuPHG", 0.8f, 0.1f);
        screen.TextLine01 = Picture("TextLine01", 0.5f, 0.35f);
        screen.TextLine02 = Picture("TextLine02", 0.5f, 0.30f);
        screen.TextLine03 = Picture("TextLine03", 0.5f, 0.25f);
        screen.TextLine04 = Picture("TextLine04", 0.5f, 0.20f);
        screen.TextLine05 = Picture("TextLine05", 0.5f, 0.15f);
        screen.TextLine06 = Picture("TextLine06", 0.5f, 0.10f);
        screen.innerGlow = Picture("innerGlow", 0.5f, 0.5f);
        screen.blackScreen = new Texture2D(1, 1);
        screen.PulaCena = NextScene;
        screen.tempo = 1;
        title.active = true;
    }

    static void BuildMaze()
    {
        // Engine.LoadLevel calls this after destroying the title screen's objects, so the maze
        // needs its own camera.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var wall = new GameObject("Muro_01");
        wall.transform.position = new Vector3(0, 0, 5);
        wall.AddComponent<BoxCollider>();
        Debug.Log("Scene " + NextScene + " built: camera and wall " + wall.name);
    }

    static void Show(string when)
    {
        // GameObject.Find gives null for a missing object, so once the maze has replaced the title
        // screen these values print as 0 instead of throwing.
        var box = GameObject.Find("Box_Back_01");
        var face = GameObject.Find("AthenaFace");
        var line = GameObject.Find("TextLine06");
        // The invariant culture keeps a period as the decimal point whatever the machine's locale.
        Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture,
            "t={0:F2}s {1}: Box_Back_01 x={2:F2}, AthenaFace alpha={3:F2}, TextLine06 y={4:F2}, scene '{5}'",
            Time.time, when, box ? box.transform.position.x : 0, face ? face.guiTexture.color.a : 0,
            line ? line.transform.position.y : 0, Application.loadedLevelName));
    }

    static void Main()
    {
        // Reset also clears the registered scenes, so it must come before RegisterScene.
        Engine.Reset();
        Engine.RegisterScene(NextScene, BuildMaze);
        BuildTitleScene();
        Show("title screen built");
        // Six runs of half a second in 0.02 s frames, 25 frames each, give the title screen three
        // seconds to animate in.
        for (int i = 0; i < 6; i++)
        {
            Engine.Run(0.5f);
            Show("animating in");
        }
        Input.mousePosition = new Vector3(400, 300, 0);
        // One frame lets MouseEvents and the cursor pick up the new position before the click.
        Engine.Step();
        Console.WriteLine("Mouse moved to (400, 300): cursor at " + GameObject.Find("Cursor").transform.position);
        // GetMouseButtonDown is true only in a frame where the button is held and was not held the
        // frame before; after the release, the next Step sees GetMouseButtonUp.
        Input.SetMouseButton(0, true);
        Engine.Step();
        Input.SetMouseButton(0, false);
        Console.WriteLine("Clicked: the title screen fades to black and loads " + NextScene);
        // The 10-second cap ends the loop if the scene never loads.
        while (Application.loadedLevelName != NextScene && Time.time < 10)
        {
            Engine.Run(0.5f);
            // The fade object may not exist; then "none" is printed in place of its alpha.
            var fade = GameObject.Find("iTween Camera Fade");
            Console.WriteLine(string.Format(System.Globalization.CultureInfo.InvariantCulture, "t={0:F2}s fade alpha={1}",
                Time.time, fade ? fade.guiTexture.color.a.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) : "none"));
        }
        Show("done");
        // Errors holds Debug.LogError lines and exceptions thrown from scripts.
        Console.WriteLine(Engine.Errors.Count == 0 ? "No errors." : Engine.Errors.Count + " errors.");
    }
}
