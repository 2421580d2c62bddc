/*
 * Specifies ITweenOrchestrator, which runs a list of ConfiguracaoITweenScript steps in order. Each
 * step is either an iTween call built from its BaseITweenDefaults or a named script on a holder
 * object. A step with BloqueiaProximaExecucao set holds the following steps until it finishes. The
 * tests cover the activation modes, sub-lists run beside or awaited by their parent, orchestrators
 * chained as steps of another, and the helper step scripts that toggle renderers, colliders,
 * components, videos and objects.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Tween sequences and orchestrator step scripts.</summary>
public class TweenSequenceTests
{
    /// <summary>
    /// Clears the scene and the private static BloquearMouse, so a lock left by an earlier test
    /// cannot stop orchestrators here.
    /// </summary>
    static void Reset()
    {
        Engine.Reset();
        // One running sequence locks every orchestrator through a static flag.
        typeof(ITweenOrchestrator).GetField("BloquearMouse", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
    }

    /// <summary>
    /// Builds a MoveTo step to the position to over time seconds. blocks decides whether the next
    /// step waits for it, and subList holds nested steps started from it.
    /// </summary>
    static ConfiguracaoITweenScript MoveTo(GameObject target, Vector3 to, float time, bool blocks, params ConfiguracaoITweenScript[] subList) =>
        new ConfiguracaoITweenScript
        {
            GameObjectITween = target, FuncaoITween = ITweenFuncoes.MoveToHashtable, BloqueiaProximaExecucao = blocks,
            ConfiguracaoScriptITween = new BaseITweenDefaults { xyzEnable = true, xyz = to, timeEnable = true, time = time },
            SubListaConfiguracaoITweenScript = subList
        };

    /// <summary>
    /// Builds a step that runs the named script on holder instead of a tween. It is always
    /// blocking, with default settings and an empty sub-list.
    /// </summary>
    static ConfiguracaoITweenScript ScriptStep(GameObject holder, string script) =>
        new ConfiguracaoITweenScript
        {
            GameObjectITween = holder, ScriptAExecutarAoInvesDoITweenAbaixoEnable = true, ScriptAExecutarAoInvesDoITweenAbaixo = script,
            BloqueiaProximaExecucao = true, ConfiguracaoScriptITween = new BaseITweenDefaults(), SubListaConfiguracaoITweenScript = new ConfiguracaoITweenScript[0]
        };

    /// <summary>
    /// mode picks the activation event, and starter is the object that event must involve, such as
    /// the clicked object, the trigger's visitor, or the start object of a key mode.
    /// </summary>
    static ITweenOrchestrator Orchestrator(string name, ActivationScriptMode mode, GameObject starter, params ConfiguracaoITweenScript[] list)
    {
        var o = new GameObject(name).AddComponent<ITweenOrchestrator>();
        o.TipoAtivacaoScript = mode;
        o.ObjetoParaIniciarOrquestrador = starter;
        o.ListaScriptsITween = list;
        return o;
    }

    /// <summary>
    /// A box collider at pos, optionally a trigger.
    /// </summary>
    static GameObject Box(string name, Vector3 pos, bool trigger = false)
    {
        var go = new GameObject(name);
        go.transform.position = pos;
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        return go;
    }

    [Fact]
    public void OnStartTheNextStepWaitsForTheBlockingTweensOncomplete()
    {
        Reset();
        var a = new GameObject("A");
        var b = new GameObject("B");
        // A 0-second move is rewritten into a Stab step that plays a 1 s gong on A and blocks.
        var stab = MoveTo(a, Vector3.zero, 0, true);
        stab.FuncaoITween = ITweenFuncoes.StabHashtable;
        stab.ConfiguracaoScriptITween = new BaseITweenDefaults { audioclipEnable = true, audioclip = new AudioClip("gong", 1) };
        // Timeline: A moves for 1 s, the Stab then holds for about its 1 s clip, and B moves for 1
        // s after that. So B is still at zero at 1.5 s and reaches (0,3,0) by 3.4 s.
        Orchestrator("Seq", ActivationScriptMode.OnStart, null,
            MoveTo(a, new Vector3(2, 0, 0), 1, true), stab, MoveTo(b, new Vector3(0, 3, 0), 1, false));
        Engine.Run(0.5f);
        Assert.InRange(a.transform.position.x, 0.5f, 1.5f);
        // The third step has not started while the first one blocks.
        Assert.Equal(Vector3.zero, b.transform.position);
        // The Stab step holds the last one while its clip plays.
        Engine.Run(1);
        Assert.Equal(new Vector3(2, 0, 0), a.transform.position);
        // The gong plays on A itself, the Stab's target.
        Assert.True(a.audio.isPlaying);
        Assert.Equal(Vector3.zero, b.transform.position);
        Engine.Run(1.9f);
        Assert.Equal(new Vector3(0, 3, 0), b.transform.position);
    }

    [Fact]
    public void ALeftClickOnTheStartObjectRunsTheListOnceThenUnlocks()
    {
        Reset();
        Scene.MainCamera(Vector3.zero);
        var button = Box("Botao", new Vector3(0, 0, 5));
        var a = new GameObject("A");
        // The button lies on the camera's forward axis at z 5, so a centre click hits it.
        Orchestrator("Seq", ActivationScriptMode.OnMouseLeftRayCast, button, MoveTo(a, new Vector3(1, 0, 0), 0.5f, true));
        Engine.Run(0.5f);
        // Nothing runs before the click.
        Assert.Equal(Vector3.zero, a.transform.position);
        Scene.ClickCentre();
        Engine.Run(1);
        Assert.Equal(new Vector3(1, 0, 0), a.transform.position);
        // The finished list was reset and unlocked, so a second click runs it again.
        a.transform.position = Vector3.zero;
        Scene.ClickCentre();
        Engine.Run(1);
        Assert.Equal(new Vector3(1, 0, 0), a.transform.position);
    }

    [Fact]
    public void TriggerAndKeyModesStartOnlyOnTheirEvent()
    {
        Reset();
        Scene.MainCamera(new Vector3(0, 0, -50));
        // The zone at x 10 is a trigger carrying both orchestrators, one for enter and one for
        // exit, each watching only the visitor.
        var zone = Box("Zone", new Vector3(10, 0, 0), true);
        var visitor = Box("Visitor", new Vector3(20, 0, 0));
        var stranger = Box("Stranger", new Vector3(30, 0, 0));
        var onEnter = zone.AddComponent<ITweenOrchestrator>();
        var onExit = zone.AddComponent<ITweenOrchestrator>();
        onEnter.TipoAtivacaoScript = ActivationScriptMode.OnTriggerEnter;
        onExit.TipoAtivacaoScript = ActivationScriptMode.OnTriggerExit;
        onEnter.ObjetoParaIniciarOrquestrador = onExit.ObjetoParaIniciarOrquestrador = visitor;
        onEnter.ListaScriptsITween = new[] { MoveTo(new GameObject("E"), Vector3.one, 0.1f, false) };
        onExit.ListaScriptsITween = new[] { MoveTo(new GameObject("X"), Vector3.one, 0.1f, false) };
        // Key mode is started by E, with the visitor as its start object.
        var onKey = Orchestrator("Key", ActivationScriptMode.OnEventkey, visitor, MoveTo(new GameObject("K"), Vector3.one, 0.1f, false));
        onKey.TeclaParaAtivarScript = KeyCode.E;
        var k = onKey.ListaScriptsITween[0].GameObjectITween;
        onKey.EsteScriptTravaOMouse = onEnter.EsteScriptTravaOMouse = onExit.EsteScriptTravaOMouse = false;

        // A box that is not the start object enters the zone, and it does not run the enter list.
        stranger.transform.position = zone.transform.position;
        Engine.Run(0.3f);
        Assert.False(onEnter.Terminou());
        visitor.transform.position = zone.transform.position;
        Engine.Run(0.3f);
        // Terminou reports a finished run: enter is done 0.3 s after the visitor arrives, while
        // exit waits until the visitor leaves.
        Assert.True(onEnter.Terminou());
        Assert.False(onExit.Terminou());
        visitor.transform.position = new Vector3(20, 0, 0);
        Engine.Run(0.3f);
        Assert.True(onExit.Terminou());
        Assert.False(onKey.Terminou());
        // E stays pressed for the rest of the test.
        Input.SetKey(KeyCode.E, true);
        Engine.Run(0.3f);
        Assert.True(onKey.Terminou());
        // Holding the key ran the list once.
        k.transform.position = Vector3.zero;
        Engine.Run(0.3f);
        // K stays at zero 0.3 s later, past the 0.1 s tween, so no second run started.
        Assert.Equal(Vector3.zero, k.transform.position);
    }

    [Fact]
    public void AWaitedSubListAndAChainedOrchestratorHoldTheStepsAfterThem()
    {
        Reset();
        var c = new GameObject("C");
        var d = new GameObject("D");
        var f = new GameObject("F");
        var g = new GameObject("G");
        // This step has no tween target, and its sub-list moves C over 1 s.
        // TemQueEsperarSubListaAcabar makes the parent wait for that sub-list.
        var withSubList = MoveTo(null, Vector3.zero, 0, false, MoveTo(c, new Vector3(1, 0, 0), 1, true));
        withSubList.FuncaoITween = ITweenFuncoes.NoneITween;
        withSubList.TemQueEsperarSubListaAcabar = true;
        // The chained orchestrator has a start object of its own, so its Update also runs.
        var inner = Orchestrator("Inner", ActivationScriptMode.OnEventkey, c, MoveTo(f, new Vector3(0, 1, 0), 1, true));
        // Outer order: the sub-list (C, 1 s), then D (0.1 s, non-blocking), then chained Inner (F,
        // 1 s, blocking), then G (0.1 s).
        Orchestrator("Outer", ActivationScriptMode.OnStart, null,
            withSubList, MoveTo(d, new Vector3(1, 0, 0), 0.1f, false), ScriptStep(inner.gameObject, "ITweenOrchestrator"), MoveTo(g, new Vector3(1, 0, 0), 0.1f, false));
        Engine.Run(0.8f);
        Assert.True(c.transform.position.x > 0);
        // At 0.8 s C is still moving and D has not started, so the awaited sub-list holds the
        // steps after it.
        Assert.Equal(Vector3.zero, d.transform.position);
        Engine.Run(0.5f);
        // At 1.3 s D has arrived and Inner is moving F, while G waits for the chained
        // orchestrator.
        Assert.Equal(new Vector3(1, 0, 0), d.transform.position);
        Assert.True(f.transform.position.y > 0);
        Assert.Equal(Vector3.zero, g.transform.position);
        // By 2.5 s both F and G have finished.
        Engine.Run(1.2f);
        Assert.Equal(new Vector3(0, 1, 0), f.transform.position);
        Assert.Equal(new Vector3(1, 0, 0), g.transform.position);
    }

    [Fact]
    public void AChainedOrchestratorWithoutAStartObjectHoldsItsParentOnEveryRun()
    {
        Reset();
        var f = new GameObject("F");
        var g = new GameObject("G");
        // Inner has mode None, no start object, and two blocking moves of F: 1 s to y 1, then 0.1
        // s to y 2.
        var inner = Orchestrator("Inner", ActivationScriptMode.None, null, MoveTo(f, new Vector3(0, 1, 0), 1, true), MoveTo(f, new Vector3(0, 2, 0), 0.1f, true));
        // Outer is key-started with F as its start object; it runs Inner as a step and then moves
        // G.
        var outer = Orchestrator("Outer", ActivationScriptMode.OnEventkey, f, ScriptStep(inner.gameObject, "ITweenOrchestrator"), MoveTo(g, new Vector3(1, 0, 0), 0.1f, false));
        outer.TeclaParaAtivarScript = KeyCode.E;
        // Two runs show that Inner holds Outer again on the second run, not only on the first.
        for (int run = 0; run < 2; run++)
        {
            // Positions are reset between runs so each run's moves can be seen.
            f.transform.position = g.transform.position = Vector3.zero;
            Input.SetKey(KeyCode.E, true);
            Engine.Run(0.5f);
            Input.SetKey(KeyCode.E, false);
            Assert.True(f.transform.position.y > 0);
            Assert.Equal(Vector3.zero, g.transform.position);
            // Inner's 1.1 s in total ends before 1.3 s, and G's 0.1 s move completes after it.
            Engine.Run(0.8f);
            Assert.Equal(new Vector3(1, 0, 0), g.transform.position);
        }
    }

    [Fact]
    public void ASubListRunningBesideItsParentCompletesItsOwnBlockingSteps()
    {
        Reset();
        var c = new GameObject("C");
        var d = new GameObject("D");
        var e = new GameObject("E");
        // This sub-list runs beside the parent, with no wait flag. Its blocking 1 s move of C must
        // still hold and then release its own next step, the move of E.
        var withSubList = MoveTo(null, Vector3.zero, 0, false, MoveTo(c, new Vector3(1, 0, 0), 1, true), MoveTo(e, new Vector3(1, 0, 0), 0.1f, false));
        withSubList.FuncaoITween = ITweenFuncoes.NoneITween;
        // The parent keeps D busy for 2.5 s, so the sub-list finishes while the parent is still
        // running. At 1.5 s E must already be at (1,0,0).
        Orchestrator("Seq", ActivationScriptMode.OnStart, null, withSubList, MoveTo(d, new Vector3(1, 0, 0), 0.5f, true), MoveTo(d, new Vector3(2, 0, 0), 2, true));
        Engine.Run(1.5f);
        Assert.Equal(new Vector3(1, 0, 0), e.transform.position);
    }

    /// <summary>
    /// Creates an inactive object with the step script, lets set fill its fields, then activates it
    /// so the script starts already configured.
    /// </summary>
    static GameObject Step<T>(Action<T> set) where T : MonoBehaviour
    {
        var go = new GameObject(typeof(T).Name);
        go.active = false;
        set(go.AddComponent<T>());
        go.active = true;
        return go;
    }

    [Fact]
    public void ScriptStepsChangeTheirTargetsAndReportFinished()
    {
        Reset();
        var shown = new GameObject("Shown");
        // Shown starts with its renderer off and Hidden with its renderer on, so each step's
        // change is visible.
        shown.AddComponent<Renderer>().enabled = false;
        var hidden = new GameObject("Hidden");
        hidden.AddComponent<Renderer>();
        var door = Box("Door", Vector3.zero);
        var lamp = new GameObject("Lamp");
        lamp.AddComponent<Light>();
        var screen = new GameObject("Screen");
        screen.AddComponent<Renderer>();
        screen.AddComponent<AudioSource>();
        var movie = new MovieTexture("intro", 1);
        var other = new GameObject("Other");
        // A looping 5 s movie is already playing on Other, for the stop-video step to stop.
        var otherMovie = new MovieTexture("loop", 5) { loop = true };
        other.AddComponent<Renderer>().material.mainTexture = otherMovie;
        otherMovie.Play();
        var gone = new GameObject("Gone");
        var swinging = new GameObject("Swinging");
        var baseTexture = new Texture2D(4, 4);

        // Eight blocking script steps. The first four change their targets at once, then the video
        // step plays its 1 s movie and holds the stop-video step and everything after it until the
        // movie ends.
        Orchestrator("Seq", ActivationScriptMode.OnStart, null,
            ScriptStep(Step<ITweenOrchestratorActiveCompRender>(s => s.ObjetoAExecutarITween = shown), "ITweenOrchestratorActiveCompRender"),
            ScriptStep(Step<ITweenOrchestratorDeactCompRender>(s => s.ObjetoAExecutarITween = hidden), "ITweenOrchestratorDeactCompRender"),
            ScriptStep(Step<ITweenOrchestratorCompIsTrigger>(s => s.ObjetoAExecutarITween = door), "ITweenOrchestratorCompIsTrigger"),
            ScriptStep(Step<ITweenOrchestratorDeactCompScript>(s => { s.ObjetoAExecutarITween = lamp; s.NomeComponente = "Light"; }), "ITweenOrchestratorDeactCompScript"),
            ScriptStep(Step<ITweenOrchestratorTocarVideoOrchestrator>(s =>
            {
                s.ObjectToPlay = screen; s.MovieTextureToPlay = movie; s.TexturaVideoBase = baseTexture; s.AudioClipToPlay = new AudioClip("intro", 1);
            }), "ITweenOrchestratorTocarVideoOrchestrator"),
            ScriptStep(Step<ITweenOrchestratorPararVideo>(s => s.ObjectVideoToStop = other), "ITweenOrchestratorPararVideo"),
            ScriptStep(Step<TemplateITweenOrchestratorNomeDoScript>(s => s.ObjetoAExecutarITween = swinging), "TemplateITweenOrchestratorNomeDoScript"),
            ScriptStep(Step<ITweenOrchestratorDeactivateObject>(s => s.ObjetoAExecutarITween = gone), "ITweenOrchestratorDeactivateObject"));
        Engine.Run(0.5f);
        Assert.True(shown.renderer.enabled);
        Assert.False(hidden.renderer.enabled);
        Assert.True(door.collider.isTrigger);
        Assert.False(lamp.light.enabled);
        Assert.Same(movie, screen.renderer.material.mainTexture);
        Assert.True(movie.isPlaying && screen.audio.isPlaying);
        // At 0.5 s the video is still running, so Other's movie and Gone are untouched.
        Assert.True(otherMovie.isPlaying && gone.active);
        Engine.Run(1);
        // After the 1 s video the screen returns to the base texture, then Other's movie stops and
        // Gone is deactivated.
        Assert.Same(baseTexture, screen.renderer.material.mainTexture);
        Assert.False(otherMovie.isPlaying);
        Assert.False(gone.active);
        Engine.Run(1.5f);
        // The template step moves Swinging along +x within the next 1.5 s.
        Assert.True(swinging.transform.position.x > 0);
        // No errors may be logged along the way.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AVideoStepRunBeforeItsOwnStartStillShowsTheVideoAndFinishes()
    {
        Reset();
        // The orchestrator is created first with no list, and the video step is added afterwards.
        // The orchestrator can therefore call the step before the step's own Start has run.
        var seq = Orchestrator("Seq", ActivationScriptMode.OnStart, null);
        var screen = new GameObject("Screen");
        screen.AddComponent<Renderer>();
        screen.AddComponent<AudioSource>();
        var movie = new MovieTexture("intro", 1);
        var g = new GameObject("G");
        var video = Step<ITweenOrchestratorTocarVideoOrchestrator>(s =>
        {
            s.ObjectToPlay = screen; s.MovieTextureToPlay = movie; s.TexturaVideoBase = new Texture2D(4, 4); s.AudioClipToPlay = new AudioClip("intro", 1);
        });
        seq.ListaScriptsITween = new[] { ScriptStep(video, "ITweenOrchestratorTocarVideoOrchestrator"), MoveTo(g, Vector3.one, 0.1f, false) };
        Engine.Run(0.5f);
        Assert.Same(movie, screen.renderer.material.mainTexture);
        Engine.Run(1);
        // G moves only after the 1 s video, which shows the step reported finished.
        Assert.Equal(Vector3.one, g.transform.position);
        Assert.Empty(Engine.Errors);
    }
}
