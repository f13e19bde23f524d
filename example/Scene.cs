// The scene of shared/JOBS.md, built in code where Unity would load its scene file: it creates the objects, wires the
// scripts' fields, names the buttons and loads it. All game behaviour stays in src/.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
    /// <summary>
    /// Maps each name a player can type to the object whose activity gates the click and to the
    /// action it runs. A name that is registered twice keeps only the later entry, because Buttons
    /// assigns by key.
    /// </summary>
    public readonly Dictionary<string, (GameObject where, Action click)> buttons = new Dictionary<string, (GameObject, Action)>();
    public readonly logic logic;
    public readonly Testtypescript panel;
    public readonly Playtimebase play;

    public Scene()
    {
        // Engine.objects is static and every GameObject constructor appends to it, so without this
        // a second Scene, such as one built per test, would leave the earlier scene's objects in
        // Screen and Engine.Step.
        Engine.objects.Clear();
        logic = Part<logic>("logic", null);
        logic.clickmusic = logic.gameObject.AddComponent<AudioSource>();
        Part<addmob>("addmob", null);
        AudioSource winmusic = Part<AudioSource>("winmusic", null);
        // Starts disabled, so a later enabled = true is an off-to-on change and adds one to its
        // plays count.
        winmusic.enabled = false;

        // The mode screen is a root object and is not hidden at the end of the constructor, so it
        // is the only screen active after Load, and its five buttons work at once.
        GameObject mode = Label("mode screen", null, "choose a mode: mixed add subtract multiply divide").gameObject;
        string[] modes = { "mixed", "add", "subtract", "multiply", "divide" };
        for (int i = 0; i < modes.Length; i++)
        {
            // Copies i for each lambda: the for loop has one i, which is 5 after the loop, so
            // capturing it would make every mode button call Modebtn(6). With nbr, "mixed" gives 1
            // and "divide" gives 5.
            int nbr = i + 1;
            buttons[modes[i]] = (mode, () => logic.Modebtn(nbr));
        }

        // The panel is a child of the mode screen, so hiding the mode screen hides the panel and
        // disables its buttons through activeInHierarchy.
        panel = Part<Testtypescript>("game type", mode);
        panel.gameObject.AddComponent<Text>().text = "game type: score time, difficulty: easy medium hard; back play";
        // The panel object is stored in both scripts, so logic.Modebtn's SetActive(true) shows
        // this same panel.
        logic.gametype = panel.gametype = panel.gameObject;
        panel.modescrn = mode;
        panel.scoreTpimg = Part<Image>("score", panel.gameObject);
        panel.timeTpimg = Part<Image>("time", panel.gameObject);
        panel.easym = Part<Image>("easy", panel.gameObject);
        panel.medimm = Part<Image>("medium", panel.gameObject);
        panel.hardm = Part<Image>("hard", panel.gameObject);
        // The sprites have names only so that Screen can print which one an Image shows.
        panel.checkscor = new Sprite { name = "checkscor" };
        panel.uncheckscor = new Sprite { name = "uncheckscor" };
        panel.checktime = new Sprite { name = "checktime" };
        panel.unchecktime = new Sprite { name = "unchecktime" };
        Buttons(panel.gameObject, ("score", panel.Scorebase), ("time", panel.Timebasebtn), ("easy", panel.Easymode),
            ("medium", panel.Mediummode), ("hard", panel.Hardmode), ("back", panel.Backbtn), ("play", panel.Play));

        play = Part<Playtimebase>("play screen", null);
        // The play screen is a root object, shared as the panel's start screen and the play
        // script's own screen. Its labels and panels below are children, so they show and hide
        // with it.
        GameObject screen = panel.startscren = play.playscren = play.gameObject;
        // Forty entries per question array and three per answer array.
        play.a = new int[40];
        play.b = new int[40];
        play.opr = new char[40];
        play.ansup = new int[3];
        play.anslwr = new int[3];
        play.winmusic = winmusic;
        play.rightmusic = Part<AudioSource>("rightmusic", null);
        play.wrongmusic = Part<AudioSource>("wrongmusic", null);
        play.animatrup = Part<Animator>("animatrup", null);
        play.animtrlwr = Part<Animator>("animtrlwr", null);
        play.countxtUpr = Label("upper countdown", screen, "");
        play.scoreUprtxt = Label("upper score", screen, "");
        play.UpScoreIm = play.scoreUprtxt.gameObject.AddComponent<Image>();
        play.txtQesUpr = Label("upper question", screen, "");
        play.Uprpanel = new GameObject("upper answers", screen);
        (play.txtUprOpt1, play.UpbtIm1) = Option("up1", play.Uprpanel, play.optionUprbtn1);
        (play.txtUprOpt2, play.UpbtIm2) = Option("up2", play.Uprpanel, play.optionUprbtn2);
        (play.txtUprOpt3, play.UpbtIm3) = Option("up3", play.Uprpanel, play.optionUprbtn3);
        // The winner, draw and particle objects are children of the play screen and are hidden in
        // the loop below, so they start off even while the play screen is shown.
        play.WinerUprTxt = Label("upper wins", screen, "upper player wins").gameObject;
        play.particleUp = new GameObject("upper particles", screen);
        play.drawtxt = Label("draw", screen, "draw").gameObject;
        play.particleLwr = new GameObject("lower particles", screen);
        play.winerLwrTxt = Label("lower wins", screen, "lower player wins").gameObject;
        play.Lwrpanel = new GameObject("lower answers", screen);
        (play.txtLwrOpt1, play.LwrbtIm1) = Option("low1", play.Lwrpanel, play.optionLwrbtn1);
        (play.txtLwrOpt2, play.LwrbtIm2) = Option("low2", play.Lwrpanel, play.optionLwrbtn2);
        (play.txtLwrOpt3, play.LwrbtIm3) = Option("low3", play.Lwrpanel, play.optionLwrbtn3);
        play.txtQueLwr = Label("lower question", screen, "");
        play.scoreLwrtext = Label("lower score", screen, "");
        play.LwrScorIm = play.scoreLwrtext.gameObject.AddComponent<Image>();
        play.countxtLwr = Label("lower countdown", screen, "");
        // The pause button is gated by the play screen, so it can only be clicked while a match is
        // on screen.
        Buttons(screen, ("pause", play.Homebtn));

        // Pause and end screens are two separate endscreen instances. Each has its own fields,
        // wired to the same play screen and mode screen below.
        endscreen pause = Part<endscreen>("pause screen", null);
        pause.gameObject.AddComponent<Text>().text = "paused: resume quit";
        endscreen end = Part<endscreen>("end screen", null);
        end.gameObject.AddComponent<Text>().text = "match over: restart home";
        play.pausescrn = pause.endscren = pause.gameObject;
        play.endscrn = end.endscren = end.gameObject;
        pause.starrtscrn = end.starrtscrn = screen;
        pause.homscren = end.homscren = mode;
        // "resume" calls Restartbtn of the pause instance, the same method "restart" calls on the
        // end instance.
        Buttons(pause.gameObject, ("resume", pause.Restartbtn), ("quit", pause.Homebtn));
        Buttons(end.gameObject, ("restart", end.Restartbtn), ("home", end.Homebtn));

        // Hiding these before Load means the panel, play and endscreen scripts get Awake and
        // OnEnable only when first shown with SetActive(true), not at load.
        foreach (GameObject o in new[] { panel.gameObject, screen, pause.gameObject, end.gameObject, play.WinerUprTxt,
            play.particleUp, play.drawtxt, play.particleLwr, play.winerLwrTxt })
        {
            o.SetActive(false);
        }
        // Load comes last, so every field above is wired before any Awake or OnEnable runs.
        Engine.Load();
    }

    public bool Click(string name)                  // only a button whose object is active in the hierarchy
    {
        // An unknown name, or a button whose gating object or one of its parents is hidden, gives
        // false with no action run.
        if (!buttons.TryGetValue(name, out var button) || !button.where.activeInHierarchy)
        {
            return false;
        }
        button.click();
        return true;
    }

    /// <summary>
    /// Lines follow creation order in Engine.objects. For example, the upper score with text "1"
    /// and a green Image prints as "upper score: 1 RGBA(0, 1, 0, 1)". Objects with no text, no
    /// coloured Image and no sprite are skipped.
    /// </summary>
    public string Screen()                          // every active Text, and each Image that is not white or shows a sprite
    {
        var lines = new List<string>();
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            Image image = o.GetComponent<Image>();
            string line = (text != null ? " " + text.text : "")
                + (image != null && !image.color.Equals(Color.white) ? " " + image.color : "")
                + (image?.sprite != null ? " " + image.sprite.name : "");
            if (line != "")
            {
                lines.Add(o.name + ":" + line);
            }
        }
        return string.Join(Environment.NewLine, lines);
    }

    static T Part<T>(string name, GameObject parent) where T : Component, new()
    {
        return new GameObject(name, parent).AddComponent<T>();
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text label = Part<Text>(name, parent);
        label.text = text;
        return label;
    }

    (Text, Image) Option(string name, GameObject panel, Action click)
    {
        // Each option gates its own button, and the option sits under an answers panel, so hiding
        // that panel disables all three options. The Image is added after the Text on the same
        // object, so each GetComponent finds its own.
        Text text = Label(name, panel, "");
        Buttons(text.gameObject, (name, click));
        return (text, text.gameObject.AddComponent<Image>());
    }

    void Buttons(GameObject where, params (string name, Action click)[] named)
    {
        foreach (var (name, click) in named)
        {
            // A repeated name overwrites the earlier button.
            buttons[name] = (where, click);
        }
    }
}
