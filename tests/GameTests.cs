/*
 * Plays the example Scene as a player would: each test builds a fresh Scene, clicks buttons by
 * name through Scene.Click, advances scaled time with Engine.Step and then checks texts, colours,
 * sprites, PlayerPrefs and console output. StartMatch clicks a mode, steps 0.1 s so the game-type
 * panel gets a frame, and then clicks play. Answer picks an option by comparing its text with the
 * side's first stored answer. PlayerPrefs live in one file for all tests, and the engine's object
 * list, time scale and ad instance are static, which is why the constructor resets what it does.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests                              // one class, so the tests run one at a time: the code keeps static state
{
    readonly Scene scene;

    public GameTests()                              // a fresh scene for each test, time running
    {
        // Resets static values that an earlier test may have changed, so each test starts with
        // time running and no ad instance.
        addmob.instance = null;
        Time.timeScale = 1;
        scene = new Scene();
    }

    void Click(string name)
    {
        Assert.True(scene.Click(name), name + " is not on screen");
    }

    void StartMatch(string mode)
    {
        Click(mode);
        Engine.Step(0.1f);                          // the game-type panel starts
        Click("play");
    }

    int Answer(string side, bool right)             // clicks a right or a wrong option of "up" or "low"; gives its number
    {
        int answer = side == "up" ? scene.play.ansup[0] : scene.play.anslwr[0];
        // If anslwr[0] is 7 and the options read "3", "7", "12", right picks 2 and wrong picks 1.
        // First throws when no option matches, which fails the test.
        int i = new[] { 1, 2, 3 }.First(i => (Option(side, i).GetComponent<Text>().text == "" + answer) == right);
        Click(side + i);
        return i;
    }

    GameObject Option(string side, int i)
    {
        return scene.buttons[side + i].where;
    }

    [Fact]
    public void DivideSetsModeFiveAndOpensTheGameTypePanel()
    {
        Engine.Step(0.1f);
        Assert.False(scene.panel.gameObject.activeInHierarchy);
        int clicks = scene.logic.clickmusic.plays;
        Click("divide");
        // Divide is the fifth mode, and Scene passes its index plus one.
        Assert.Equal(5, logic.modenbr);
        Assert.True(scene.panel.gameObject.activeInHierarchy);
        Assert.Equal(clicks + 1, scene.logic.clickmusic.plays);
    }

    [Fact]
    public void GameTypePanelRestoresAndStoresTheChoices()
    {
        Testtypescript panel = scene.panel;
        Color grey = new Color(0.75f, 0.75f, 0.75f, 1);
        // From the asserts: gamtyp 1 is score and 2 is time; difficulty 0 is easy and 2 is hard.
        // The chosen difficulty's Image turns grey and the others stay white.
        PlayerPrefs.SetInt("gamtyp", 1);
        PlayerPrefs.SetInt("difficulty", 2);
        Click("add");
        Engine.Step(0.1f);
        Assert.Same(panel.checkscor, panel.scoreTpimg.sprite);
        Assert.Same(panel.unchecktime, panel.timeTpimg.sprite);
        Assert.Equal(grey, panel.hardm.color);

        Click("time");
        Assert.Same(panel.uncheckscor, panel.scoreTpimg.sprite);
        Assert.Same(panel.checktime, panel.timeTpimg.sprite);
        Assert.Equal(2, PlayerPrefs.GetInt("gamtyp"));
        Click("easy");
        Assert.Equal(grey, panel.easym.color);
        Assert.Equal(Color.white, panel.hardm.color);
        Assert.Equal(0, PlayerPrefs.GetInt("difficulty"));

        Click("back");
        Assert.False(panel.gameObject.activeInHierarchy);
        Click("add");
        Click("play");
        Assert.True(scene.play.gameObject.activeInHierarchy);
        Assert.False(panel.modescrn.activeInHierarchy);
    }

    [Fact]
    public void TimedMatchScoresAndEndsWithTheWinnerAndTheAd()
    {
        // Captures the console so the test can see the ad's "shown" line.
        var output = new StringWriter();
        System.Console.SetOut(output);
        StartMatch("add");
        Playtimebase play = scene.play;
        string first = play.txtQesUpr.text;
        Answer("up", true);
        Answer("up", true);                         // a second tap before the next question counts once
        Assert.Equal("1", play.scoreUprtxt.text);
        Assert.Equal(Color.green, play.UpScoreIm.color);
        // Waits 0.3 s and then 0.15 s more after the right answer: the question has not changed by
        // 0.3 s but shows question 1 by 0.45 s, in the form " a op b = ?".
        Engine.Step(0.3f);
        Assert.Equal(first, play.txtQesUpr.text);
        Engine.Step(0.15f);
        Assert.Equal(" " + play.a[1] + " " + play.opr[1] + " " + play.b[1] + " = ?", play.txtQesUpr.text);

        int wrong = Answer("low", false);
        Assert.Equal("0", play.scoreLwrtext.text);
        Assert.Equal(Color.red, play.LwrScorIm.color);
        Assert.Equal(Color.red, Option("low", wrong).GetComponent<Image>().color);
        // The wrong option is red at first and white again within 0.25 s.
        Engine.Step(0.25f);
        Assert.Equal(Color.white, Option("low", wrong).GetComponent<Image>().color);
        Answer("low", true);
        Engine.Step(0.5f);
        Answer("low", false);
        Assert.Equal("0", play.scoreLwrtext.text);

        // Counted from the play click: 0.3 + 0.15 + 0.25 + 0.5 + 29.4 = 30.6 s. The upper side
        // leads 1 to 0, so only its winner text shows, and no ad yet.
        Engine.Step(29.4f);                         // 30.6 s
        Assert.False(play.Uprpanel.activeInHierarchy);
        Assert.True(play.WinerUprTxt.activeInHierarchy);
        Assert.False(play.winerLwrTxt.activeInHierarchy);
        Assert.DoesNotContain("shown", output.ToString());
        // At 34.1 s the end screen has replaced the play screen and the ad has printed.
        Engine.Step(3.5f);                          // 34.1 s
        Assert.True(play.endscrn.activeInHierarchy);
        Assert.False(play.gameObject.activeInHierarchy);
        Assert.Contains("shown", output.ToString());
    }

    [Fact]
    public void PauseStopsTheCountdownAndResumeLetsItRun()
    {
        StartMatch("add");
        Engine.Step(1.5f);
        Click("pause");
        Assert.True(scene.play.pausescrn.activeInHierarchy);
        Engine.Step(5f);
        // A 1.5 s match reads 28, the 5 s paused adds nothing, and one more second reads 27.
        Assert.Equal("28", scene.play.countxtUpr.text);
        Click("resume");
        Engine.Step(1f);
        Assert.Equal("27", scene.play.countxtUpr.text);
        Assert.False(scene.play.pausescrn.activeInHierarchy);
        Click("pause");
        Click("quit");
        Assert.True(scene.panel.modescrn.activeInHierarchy);
        Assert.False(scene.play.gameObject.activeInHierarchy);
    }

    [Fact]
    public void EndScreenRestartsAMatchOrGoesHome()
    {
        StartMatch("add");
        Answer("up", true);
        // 34.5 s covers the match and the delay before the end screen seen in the timed test.
        Engine.Step(34.5f);
        Click("restart");
        Engine.Step(0.5f);
        Assert.Equal("0", scene.play.scoreUprtxt.text);
        // A countdown of 29 after 0.5 s and an upper score of 0 show the restart began a new
        // match.
        Assert.Equal("29", scene.play.countxtUpr.text);
        Assert.False(scene.play.endscrn.activeInHierarchy);
        Engine.Step(34f);
        Click("home");
        Assert.True(scene.panel.modescrn.activeInHierarchy);
        Assert.False(scene.play.endscrn.activeInHierarchy);
    }

    [Fact]
    public void QuestionsFollowTheModeAndTheDifficulty()
    {
        for (int mode = 1; mode <= 5; mode++)
        {
            for (int difficulty = 0; difficulty <= 2; difficulty++)
            {
                logic.modenbr = mode;
                PlayerPrefs.SetInt("difficulty", difficulty);
                scene.play.Questions();
                // Highest operand for difficulties 0, 1 and 2.
                int max = new[] { 20, 50, 99 }[difficulty];
                for (int i = 0; i < 40; i++)
                {
                    // Mode 1 allows any operator. Mode k above 1 allows only the character at k −
                    // 2: 2 '+', 3 '-', 4 '*', 5 '/'.
                    Assert.Contains(scene.play.opr[i].ToString(), mode == 1 ? "+-*/" : "+-*/".Substring(mode - 2, 1));
                    Assert.InRange(scene.play.a[i], 1, max);
                    Assert.InRange(scene.play.b[i], 1, max);
                    // Every mode keeps a a whole multiple of b.
                    Assert.Equal(0, scene.play.a[i] % scene.play.b[i]);
                }
            }
        }
    }

    [Fact]
    public void EvenScoreShowsTheDrawAndNoWinner()
    {
        StartMatch("add");
        // With no answers both scores stay equal past the 30 s match, so only the draw text shows.
        Engine.Step(30.6f);
        Assert.True(scene.play.drawtxt.activeInHierarchy);
        Assert.False(scene.play.WinerUprTxt.activeInHierarchy);
        Assert.False(scene.play.winerLwrTxt.activeInHierarchy);
    }
}
