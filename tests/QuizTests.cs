/*
 * Exercises the four quiz variants with one reflective test and the twelve keyboard fight scripts
 * with another. Each test builds objects inactive, sets their serialized fields through Inspect,
 * then activates the root and steps the Host once so Awake and Start see everything wired. The
 * answer test reads back which question came up rather than assuming it. The fight test replays a
 * whole fight once per key after resetting the Host.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

public class QuizTests : GameTest
{
    /// <summary>
    /// Reads a field by name with Type.GetField(string), which finds public fields only; writes go
    /// through Inspect because it also reaches private ones.
    /// </summary>
    static object Get(object target, string field) => target.GetType().GetField(field).GetValue(target);

    /// <summary>
    /// Each row pairs a manager, its answer script and its question entry type with the name of the
    /// field through which that answer script refers back to its manager.
    /// </summary>
    [Theory]
    [InlineData(typeof(QuizManager), typeof(AnswerScript), typeof(QuestionAndAnswer), "quizManager")]
    [InlineData(typeof(QuizManager1), typeof(AnswerScript1), typeof(QuestionAndAnswer1), "quizManager1")]
    [InlineData(typeof(QuizManager2), typeof(AnswerScript2), typeof(QuestionAndAnswe2), "quizManager2")]
    [InlineData(typeof(QuizManager3), typeof(AnswerScript3), typeof(QuestionAndAnswe3), "quizManager3")]
    public void D1_AnswerButtons_ShowMarkAndRemoveEachQuestion(Type managerType, Type answerType, Type entryType, string link)
    {
        // Seeds Unity's generator, yet the checks below read back which question was shown, so
        // they hold whichever one the manager picks.
        Random.InitState(5);
        GameObject panel = Make("Quiz");
        // The manager type is only known at run time, so AddComponent<T> is closed over it by
        // reflection; the panel is still inactive, so nothing on it runs yet.
        var manager = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(managerType).Invoke(panel, null);
        var qna = (IList)Get(manager, "QnA");
        // CorrectAnswer is one-based: Q1 with 2 is correct at option index 1 and Q2 with 3 at
        // index 2, which is how correctIndex is derived below.
        foreach (var (question, correct) in new[] { ("Q1", 2), ("Q2", 3) })
        {
            object entry = Activator.CreateInstance(entryType);
            Inspect(entry, "Question", question);
            Inspect(entry, "Answers", new[] { question + "a", question + "b", question + "c", question + "d" });
            Inspect(entry, "CorrectAnswer", correct);
            qna.Add(entry);
        }
        Inspect(manager, "QuestionTxt", panel.AddComponent<Text>());
        Inspect(manager, "PauseMenuUI", Shown("Pause"));
        Inspect(manager, "EnemyUI", Shown("EnemyUI"));
        // Only some manager variants declare a healthbar field, so it is set only when present.
        if (managerType.GetField("healthbar") != null) Inspect(manager, "healthbar", Bar());
        var buttons = new MonoBehaviour[4];
        var options = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            options[i] = Make("Option" + i, panel);
            buttons[i] = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(answerType).Invoke(options[i], null);
            Inspect(buttons[i], link, manager);
            // Only AnswerScript carries its own health bar; its drop from 100 to 90 on a wrong
            // answer is checked below.
            if (answerType == typeof(AnswerScript)) ((AnswerScript)buttons[i]).healthbar = Bar();
            // The label is the option's first child, which the assertions read through
            // GetChild(0); Add leaves it inactive, so it is switched on here.
            Add<Text>("Label", options[i]).gameObject.SetActive(true);
            options[i].SetActive(true);
        }
        Inspect(manager, "options", options);
        panel.SetActive(true);
        // Time is frozen before the first frame so that answering the last question can be seen
        // restoring it to 1.
        Time.timeScale = 0f;
        Host.Step();

        Text questionText = (Text)Get(manager, "QuestionTxt");
        string shown = questionText.text;
        int correctIndex = shown == "Q1" ? 1 : 2;
        for (int i = 0; i < 4; i++)
        {
            // Option i must show the question plus the i-th letter, e.g. "Q2c" at index 2, and
            // only the correct index may be flagged.
            Assert.Equal(shown + "abcd"[i], options[i].transform.GetChild(0).GetComponent<Text>().text);
            Assert.Equal(i == correctIndex, (bool)Get(buttons[i], "isCorrect"));
        }

        // (correctIndex + 1) % 4 picks a wrong button, e.g. index 3 when Q2 is up; a wrong answer
        // still removes the question and moves on.
        answerType.GetMethod("Answer").Invoke(buttons[(correctIndex + 1) % 4], null);
        Assert.Equal(1, qna.Count);
        Assert.NotEqual(shown, questionText.text);
        if (answerType == typeof(AnswerScript)) Assert.Equal(90f, ((AnswerScript)buttons[(correctIndex + 1) % 4]).healthbar.slider.value);
        // The remaining question is the other one; its correct button is at 1 for Q1 and 2 for Q2.
        int next = questionText.text == "Q1" ? 1 : 2;
        Assert.True((bool)Get(buttons[next], "isCorrect"));
        answerType.GetMethod("Answer").Invoke(buttons[next], null);
        // With the list empty the quiz closes: both UI objects are hidden and the time scale is
        // back to 1.
        Assert.Equal(0, qna.Count);
        Assert.False(((GameObject)Get(manager, "EnemyUI")).activeSelf);
        Assert.False(((GameObject)Get(manager, "PauseMenuUI")).activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>The counter, from 2 earlier kills, after the enemy's defeat, and the scene its player's defeat loads (-1: none).</summary>
    [Theory]
    [InlineData(typeof(enemy2Question1), 3, -1)]
    [InlineData(typeof(enemy2Question2), 3, -1)]
    [InlineData(typeof(enemy2Question3), 3, -1)]
    [InlineData(typeof(enemy3Question1), 2, 6)]
    [InlineData(typeof(enemy3Question2), 2, 6)]
    [InlineData(typeof(enemy3Question3), 2, 6)]
    [InlineData(typeof(enemy4Question1), 3, 6)]
    [InlineData(typeof(enemy4Question2), 3, 6)]
    [InlineData(typeof(enemy4Question3), 3, 6)]
    [InlineData(typeof(enemy5Question1), 2, 6)]
    [InlineData(typeof(enemy5Question2), 2, 6)]
    [InlineData(typeof(enemy5Question3), 2, 6)]
    public void D2_KeyboardFights_AWinsAndWrongKeysCostTheirPlayer(Type fight, int counter, int gameOverScene)
    {
        // Each key gets a fresh Host reset and new objects, so the A pass leaves nothing behind
        // for the B pass.
        foreach (KeyCode key in new[] { KeyCode.A, KeyCode.B })
        {
            Host.Reset("Dungeon", 3);
            // The test expects two wrong presses to take the fight's own 40 to 0 and the global 30
            // to -10, which is 20 per press from each.
            Global().currentHP = 30;
            GLOBALCONTROL.Instance.dungeonNO1enemies = 2;
            GameObject panel = Make("CombatPanel1");
            var quiz = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(fight).Invoke(panel, null);
            Inspect(quiz, "currentHP", 40);
            Inspect(quiz, "Playerhealthbar", Bar(panel));
            // The enemy bar has a maximum of 40 and must reach 0 after two A presses.
            Inspect(quiz, "Enemyhealthbar", Bar(panel, 40));
            foreach (string part in new[] { "question", "back" }) Inspect(quiz, part, Shown(part, panel));
            // EnemyUI is the panel itself, so a win is seen as the panel going inactive.
            Inspect(quiz, "EnemyUI", panel);
            if (fight.GetField("objective") != null) Inspect(quiz, "objective", panel.AddComponent<Text>());
            panel.SetActive(true);
            Time.timeScale = 0f;
            // The first frame runs Start; each press is then followed by its own frame so Update
            // sees it.
            Host.Step();
            Host.Press(key);
            Host.Step();
            Host.Press(key);
            Host.Step();
            if (key == KeyCode.A)
            {
                Assert.Equal(0f, ((healthbar)Get(quiz, "Enemyhealthbar")).slider.value);
                Assert.False(panel.activeSelf);
                Assert.Equal(1f, Time.timeScale);
                Assert.Equal(counter, GLOBALCONTROL.Instance.dungeonNO1enemies);
            }
            else
            {
                Assert.Equal(0f, ((healthbar)Get(quiz, "Playerhealthbar")).slider.value);
                Assert.Equal(-10, GLOBALCONTROL.Instance.currentHP);
                // With -1 the active scene must still be the reset's build index 3.
                Assert.Equal(gameOverScene == -1 ? 3 : gameOverScene, SceneManager.GetActiveScene().buildIndex);
            }
        }
    }
}
