/*
 * Checks the question-panel combat loop and the health displays. Answering questions wears down
 * enemy health bars, defeated enemies count toward a victory panel and a hidden-quest counter, and
 * player health in GLOBALCONTROL.Instance.maxHP drives the health bar and a scene change when it
 * runs out. Each test wires its objects field by field and takes a step so their start-up code has
 * run. It then calls the answer or damage methods directly and asserts on slider values, active
 * flags, the active scene and logs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

public class PanelTests : GameTest
{
    [Fact]
    public void D7_QuestionPanels_RightAnswersWearDownTheEnemyToVictory()
    {
        // Seed 4 fixes which question panel the controller shows first.
        Random.InitState(4);
        enemyhidden hidden = Add<enemyhidden>("Hidden");
        hidden.questPanel = Make("QuestPanel");
        hidden.keyObject = 1;
        On(hidden);
        enemydisable disable = Add<enemydisable>("Disable");
        disable.victoryPanel = Make("Victory");
        enemycontroller enemy = Add<enemycontroller>("Enemy");
        enemy.healthbar = Bar(null, 140);
        enemy.questionpanel = Shown("QuestionPanel");
        disable.enemies = new List<GameObject> { enemy.gameObject };
        On(disable);
        On(enemy);
        questioncontroller controller = Add<questioncontroller>("Controller");
        controller.questionText = Add<Text>("QuestionText");
        controller.correctAnswerButton = On(Add<Button>("Right"));
        controller.wrongAnswerButton = On(Add<Button>("Wrong"));
        controller.nextQuestionPanel = Make("NextQuestion");
        controller.enemyhealthbar = Bar(null, 40);
        for (int i = 0; i < 3; i++)
        {
            GameObject panel = Make("Panel" + i);
            On(Add<Text>("Text", panel)).text = "question " + i;
            controller.questionPanels.Add(panel);
        }
        On(controller);
        Host.Step();
        // Exactly one panel must be visible, and its text must have been copied into questionText.
        GameObject shown = controller.questionPanels.Single(p => p.activeSelf);
        Assert.Equal(shown.GetComponentInChildren<Text>().text, controller.questionText.text);

        // A wrong answer must open nextQuestionPanel and leave the enemy's 140 health untouched.
        controller.wrongAnswerButton.onClick.Invoke();
        Assert.True(controller.nextQuestionPanel.activeSelf);
        Assert.Equal(140f, enemy.healthbar.slider.value);
        // Six right answers take 140 down to 20, so each costs 20. After each answer a single new
        // panel must be showing.
        for (int i = 0; i < 6; i++)
        {
            controller.correctAnswerButton.onClick.Invoke();
            Assert.Single(controller.questionPanels, p => p.activeSelf);
        }
        Assert.Equal(20f, enemy.healthbar.slider.value);
        Assert.True(enemy.gameObject.activeSelf);
        // The seventh answer reaches 0. It must hide the enemy and its question panel, show
        // victory through enemydisable, and count one enemy in enemyhidden.
        controller.correctAnswerButton.onClick.Invoke();
        Assert.False(enemy.gameObject.activeSelf || enemy.questionpanel.activeSelf);
        Assert.True(disable.victoryPanel.activeSelf);
        Assert.Equal(1, hidden.disabledEnemies);
        // Eight more calls bring the count to 9 with the quest panel still hidden; the tenth opens
        // it.
        for (int i = 0; i < 8; i++) hidden.DisableEnemy();
        Assert.False(hidden.questPanel.activeSelf);
        hidden.DisableEnemy();
        Assert.True(hidden.questPanel.activeSelf);
    }

    [Fact]
    public void D7_OnlyListedEnemiesCountAndALaterHiddenCounterDestroysItself()
    {
        enemydisable disable = Add<enemydisable>("Disable");
        disable.victoryPanel = Make("Victory");
        GameObject first = Make("First"), second = Make("Second");
        disable.enemies = new List<GameObject> { first, second };
        On(disable);
        // An enemy not in the list is ignored, and disabling the same enemy twice counts once.
        // Victory therefore needs both listed enemies.
        disable.EnemyDisabled(Make("Stranger"));
        disable.EnemyDisabled(first);
        disable.EnemyDisabled(first);
        Assert.False(disable.victoryPanel.activeSelf);
        disable.EnemyDisabled(second);
        Assert.True(disable.victoryPanel.activeSelf);

        // The second enemyhidden must destroy itself and leave the first as the instance. The ==
        // null check relies on Unity reporting destroyed objects as null.
        enemyhidden keep = On(Add<enemyhidden>("Hidden"));
        enemyhidden copy = On(Add<enemyhidden>("Hidden"));
        Host.Step();
        Assert.Same(keep, enemyhidden.instance);
        Assert.True(copy == null);
    }

    [Fact]
    public void D8_TrainingQuestions_TwoRightAnswersHideTheEnemy()
    {
        Random.InitState(9);
        trainingquestion training = Add<trainingquestion>("Training");
        training.Enemyhealthbar = Bar(null, 40);
        training.enemyObject = Shown("Enemy");
        training.questionpanel = Shown("Panel");
        GameObject[] questions = Enumerable.Range(0, 4).Select(i => Make("Q" + i)).ToArray();
        training.questionObjects.AddRange(questions);
        On(training);
        // Under seed 9 the question list is shuffled out of its original order, and only its new
        // first entry is shown.
        Host.Step();
        Assert.NotEqual(questions, training.questionObjects);
        Assert.Same(training.questionObjects[0], questions.Single(q => q.activeSelf));
        GameObject first = training.questionObjects[0];
        // A right answer must hide and remove the current question, show the next, and cut the
        // enemy's health from 40 to 20.
        training.CorrectAnswerClicked();
        Assert.False(first.activeSelf);
        Assert.Equal(3, training.questionObjects.Count);
        Assert.True(training.questionObjects[0].activeSelf);
        Assert.Equal(20f, training.Enemyhealthbar.slider.value);
        // The second right answer reaches 0 and must hide the enemy, the panel and every question.
        training.CorrectAnswerClicked();
        Assert.False(training.enemyObject.activeSelf || training.questionpanel.activeSelf);
        Assert.DoesNotContain(questions, q => q.activeSelf);

        training.enemyObject.SetActive(true);
        training.questionpanel.SetActive(true);
        // Two NextQuestion calls on the remaining two questions must empty the list and again hide
        // the enemy and panel.
        training.NextQuestion();
        training.NextQuestion();
        Assert.Empty(training.questionObjects);
        Assert.False(training.enemyObject.activeSelf || training.questionpanel.activeSelf);

        training.enemyObject.SetActive(true);
        training.questionObjects.AddRange(questions.Take(2));
        // enemyHealth is reset to 40 by name so that the last two questions can be answered from
        // full health.
        Inspect(training, "enemyHealth", 40);
        training.CorrectAnswerClicked();
        training.CorrectAnswerClicked();
        Assert.Empty(training.questionObjects);
        Assert.False(training.enemyObject.activeSelf);
    }

    [Fact]
    public void D9_PlateQuestion_AnswersCloseThePlateAndAWrongOneCostsHealth()
    {
        Global();
        PLATE1QUESTION plate = Add<PLATE1QUESTION>("PlateQuestion");
        plate.Playerhealthbar = Bar();
        plate.question = Shown("Question");
        plate.Plate = Shown("Plate");
        plate.currentHealth = 100;
        On(plate);
        Host.Step();
        // A wrong answer costs 20, from 100 to 80, in both GLOBALCONTROL and the bar, and closes
        // the question and plate.
        plate.WrongAnswer();
        Assert.Equal(80, GLOBALCONTROL.Instance.maxHP);
        Assert.Equal(80f, plate.Playerhealthbar.slider.value);
        Assert.False(plate.question.activeSelf || plate.Plate.activeSelf);
        plate.question.SetActive(true);
        plate.Plate.SetActive(true);
        // A right answer closes both without costing health or changing the scene.
        plate.CorrectAnswer();
        Host.Step();
        Assert.False(plate.question.activeSelf || plate.Plate.activeSelf);
        Assert.Equal(80, GLOBALCONTROL.Instance.maxHP);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void D10_Health_BarsHudSpawnsAndAnswerLogs()
    {
        Global().maxHP = 30;
        healthbar bar = Bar(null, 40);
        bar.gradient.colorKeys = new[] { new GradientColorKey(Color.red, 0f), new GradientColorKey(Color.green, 1f) };
        // At full health the gradient is read at 1, giving green. At 20 of 40 it is read at 0.5,
        // halfway between red and green: (0.5, 0.5, 0).
        bar.SetMaxHealth(40);
        Assert.Equal(Color.green, bar.fill.color);
        bar.SetHealth(20);
        Assert.Equal(20f, bar.slider.value);
        Assert.Equal(new Color(0.5f, 0.5f, 0f), bar.fill.color);

        playerhealth player = Add<playerhealth>("Player");
        player.playerhealthbar = Bar();
        On(player);
        // The player bar starts at the global 30. Losing 20 leaves 10 and keeps scene 0; a second
        // loss of 20 loads index 6.
        Host.Step();
        Assert.Equal(30f, player.playerhealthbar.slider.value);
        player.DecreaseHealth(20);
        Assert.Equal(10, GLOBALCONTROL.Instance.maxHP);
        Host.Step();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        player.DecreaseHealth(20);
        Host.Step();
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);

        // enemiesDefeated is read through the type, so it is a count shared by every enemy; it is
        // reset so the expected total starts at 0.
        enemy.enemiesDefeated = 0;
        Text count = On(Add<Text>("Count"));
        GameObject panel = Make("Panel");
        for (int i = 0; i < 2; i++)
        {
            enemy foe = Add<enemy>("Foe");
            foe.Enemyhealthbar = Bar();
            foe.enemiesDefeatedText = count;
            foe.panel = panel;
            On(foe);
            Host.Step();
            // Each foe survives the first 20 damage with its bar at 20 and must be destroyed by
            // the second. The panel stays hidden until the count reaches 2.
            foe.TakeDamage(20);
            Assert.Equal(20f, foe.Enemyhealthbar.slider.value);
            Host.Step();
            Assert.False(panel.activeSelf);
            foe.TakeDamage(20);
            Host.Step();
            Assert.True(foe == null);
        }
        Assert.Equal("Enemies Defeated: 2", count.text);
        Assert.True(panel.activeSelf);

        SAMPLEUNIT unit = On(Add<SAMPLEUNIT>("Unit"));
        unit.unitname = "Goblin";
        unit.maxHP = 50;
        unit.currentHP = 35;
        SAMPLEHUD hud = Add<SAMPLEHUD>("HUD");
        hud.nameText = hud.gameObject.AddComponent<Text>();
        hud.hpSlider = hud.gameObject.AddComponent<Slider>();
        // SetHUD must copy the unit's name and current HP; SetHP then sets the slider alone.
        On(hud).SetHUD(unit);
        Assert.Equal("Goblin", hud.nameText.text);
        Assert.Equal(35f, hud.hpSlider.value);
        hud.SetHP(10);
        Assert.Equal(10f, hud.hpSlider.value);

        Transform character = Shown("Character").transform;
        battlehandler battle = Add<battlehandler>("Battle");
        Inspect(battle, "pfcharacter", character);
        On(battle);
        Host.Step();
        // The battle handler must spawn two clones of the character, at x = −50 and x = 50;
        // sorting makes the order of the check fixed.
        float[] spawned = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "Character(Clone)").Select(g => g.transform.position.x).OrderBy(x => x).ToArray();
        Assert.Equal(new[] { -50f, 50f }, spawned);

        NewBehaviourScript answer = On(Add<NewBehaviourScript>("Answer"));
        // Answer must log "Wrong Answer" before isCorrect is set and "Correct Answer" after.
        answer.Answer();
        answer.isCorrect = true;
        answer.Answer();
        Assert.Equal(new[] { "Wrong Answer", "Correct Answer" }, Host.Logs.TakeLast(2));
    }
}
