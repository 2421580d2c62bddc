/*
 * Exercises the menu and credit screens. Each one is built by the Screen helper as an inactive
 * object whose public GameObject fields each receive a GUITexture picture at (0.5, 0.5).
 * Activating the object starts the script with all its pictures present. The tests then read
 * positions and alpha values against the clock to check slide-ins, fades, chained groups and the
 * final level load. Each timing window is set just before and just after the expected event.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Title screens and credits.</summary>
public class ScreenTests
{
    /// <summary>An inactive object with the script, every GameObject field filled with a picture named after it.</summary>
    static T Screen<T>(string name) where T : MonoBehaviour
    {
        var go = new GameObject(name);
        go.active = false;
        var script = go.AddComponent<T>();
        // Only public fields of type GameObject are filled, through reflection; other fields keep
        // their defaults or are set by the test.
        foreach (var f in typeof(T).GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            var picture = new GameObject(f.Name);
            // Every picture starts at the centre. A position of (0.5, 0.5) later shows that a
            // slide has ended, and any other position right after activation shows the script
            // moved the picture.
            picture.transform.position = new Vector3(0.5f, 0.5f, 0);
            picture.AddComponent<GUITexture>();
            f.SetValue(script, picture);
        }
        return script;
    }

    [Fact]
    public void TitleScreenAnimatesInThenAClickFadesAndLoadsTheNextScene()
    {
        Engine.Reset();
        var title = Screen<TitleScreen>("Title");
        title.PulaCena = "Labirinto";
        title.gameObject.active = true;
        // Right after activation, before any frame runs, the back box sits at x 3.5, the face is
        // transparent and the inner glow is off.
        Assert.Equal(3.5f, title.Box_Back_01.transform.position.x);
        Assert.Equal(0, title.AthenaFace.guiTexture.color.a);
        Assert.False(title.innerGlow.active);
        Engine.Run(3);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), title.Box_Back_01.transform.position);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), title.TextLine06.transform.position);
        // After 3 s everything has slid to the centre and the face has faded to half alpha.
        Assert.Equal(0.5f, title.AthenaFace.guiTexture.color.a, 3);
        Scene.Click();
        // The click starts the exit: the level is still not loaded at 2.5 s and is loaded by 3.5
        // s.
        Engine.Run(2.5f);
        Assert.Equal(string.Empty, Application.loadedLevelName);
        Engine.Run(1);
        Assert.Equal("Labirinto", Application.loadedLevelName);
    }

    [Fact]
    public void PresentationSlidesItsTextsInAndOutThenSwitchesToTheTitleScreen()
    {
        Engine.Reset();
        var presentation = Screen<PresentationScreen02>("Presentation");
        // Both objects are switched off first, so the asserts show the script turning innerGlow on
        // at activation and titleScreen on later.
        presentation.innerGlow.active = false;
        presentation.titleScreen.active = false;
        presentation.gameObject.active = true;
        Assert.True(presentation.innerGlow.active);
        // The name starts off screen at x -0.4 and reaches 0.5 by 3.5 s, while the presents text
        // has moved to -0.2.
        Assert.Equal(-0.4f, presentation.nomeLabir.transform.position.x);
        Engine.Run(3.5f);
        Assert.Equal(0.5f, presentation.nomeLabir.transform.position.x, 3);
        Assert.Equal(-0.2f, presentation.presentsTextGT.transform.position.x, 3);
        Assert.False(presentation.titleScreen.active);
        // About 4.7 s after start the title screen takes over and this object deactivates itself.
        Engine.Run(1.2f);
        Assert.True(presentation.titleScreen.active);
        Assert.False(presentation.gameObject.active);
    }

    [Fact]
    public void LabyrinthTitleLoadsOnClickAndFadeInRaisesItsBackground()
    {
        Engine.Reset();
        var fade = Screen<FadeIn>("Fade");
        // With Tempo set to 1, the background starts transparent and ends as grey 0.5 with half
        // alpha after about 3 s.
        fade.Tempo = 1;
        fade.gameObject.active = true;
        var labyrinth = Screen<ATitulo_labirinto>("Labyrinth");
        labyrinth.PulaCena = "Maze";
        labyrinth.gameObject.active = true;
        Engine.Step();
        Assert.Equal(0, fade.Fundo.guiTexture.color.a);
        Engine.Run(3.1f);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), fade.Fundo.guiTexture.color);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), labyrinth.AutorBeldaNia.transform.position);
        Scene.Click();
        // After the click, the load lands between 2.9 and 3.1 s.
        Engine.Run(2.9f);
        Assert.Equal(string.Empty, Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Maze", Application.loadedLevelName);
    }

    [Fact]
    public void CreditGroupsFollowEachOtherOnTheirTimersThenLoadTheNextScene()
    {
        Engine.Reset();
        var title = Screen<Creditos_A_Audio_00Tit>("Title");
        var audioGroup = Screen<Creditos_A_Audio_01Audio>("Audio");
        var videoGroup = Screen<Creditos_A_Audio_02_Vid>("Video");
        // Each group names the next one through ProximoGrupo, and the last group loads PulaCena
        // instead.
        title.ProximoGrupo = audioGroup.gameObject;
        audioGroup.ProximoGrupo = videoGroup.gameObject;
        videoGroup.PulaCena = "Menu";
        title.gameObject.active = true;
        Engine.Run(1.5f);
        // The title group hands over between 1.5 and 2.5 s, and the audio group's first list
        // starts right of centre.
        Assert.False(audioGroup.gameObject.active);
        Engine.Run(1);
        Assert.True(audioGroup.gameObject.active);
        Assert.True(audioGroup.CreditosLista_01.transform.position.x > 0.5f);
        Engine.Run(4);
        // Between 2.5 and 6.5 s the audio group hides itself and activates the video group, which
        // loads Menu within 2 more seconds.
        Assert.False(audioGroup.gameObject.active);
        Assert.True(videoGroup.gameObject.active);
        Engine.Run(2);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void ThanksGroupsAdvanceOnClicksAndTheLastLoadsTheNextScene()
    {
        Engine.Reset();
        var first = Screen<Agradece_01_Titulo>("Thanks1");
        var second = Screen<Agradece_02_Nome_TXT>("Thanks2");
        var last = Screen<Agradece_03_Nome_TXT_JumpScene>("Thanks3");
        first.ProximoGrupo = second.gameObject;
        second.ProximoGrupo = last.gameObject;
        // A 60 s wait keeps the timers out of the way, so only clicks advance the groups.
        first.tempoEspera = second.tempoEspera = last.tempoEspera = 60;
        last.PulaCena = "Menu";
        first.gameObject.active = true;
        Engine.Step();
        // The first click advances at once. On the later groups a click advances after a delay of
        // less than 2.1 s.
        Scene.Click();
        Assert.True(second.gameObject.active);
        Scene.Click();
        Engine.Run(2.1f);
        Assert.False(second.gameObject.active);
        Assert.True(last.gameObject.active);
        Scene.Click();
        Engine.Run(2.1f);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void MadeWithAndTheLastCreditsFadeToBlackAndLoadOnTheirTimers()
    {
        Engine.Reset();
        var madeWith = Screen<MakeWith>("MadeWith");
        madeWith.PulaCena = "Credits";
        madeWith.gameObject.active = true;
        // The cursor is hidden as soon as the screen is active.
        Assert.False(UnityEngine.Screen.showCursor);
        // MakeWith loads its scene between 3.9 and 4.2 s after activation.
        Engine.Run(3.9f);
        Assert.Equal(string.Empty, Application.loadedLevelName);
        Engine.Run(0.3f);
        Assert.Equal("Credits", Application.loadedLevelName);

        var credits = Screen<Creditos_A_Audio_03Trid>("Credits3");
        credits.PulaCena = "Title";
        credits.gameObject.active = true;
        // The last credits load Title between 12.9 and 13.2 s after activation. Until then the
        // level name is still Credits, from the previous load.
        Engine.Run(12.9f);
        Assert.Equal("Credits", Application.loadedLevelName);
        Engine.Run(0.3f);
        Assert.Equal("Title", Application.loadedLevelName);
    }
}
