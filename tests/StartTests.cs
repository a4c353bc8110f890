/*
 * Plays the opening fight end to end: Fight wires a samplequiz onto an inactive panel. The tests
 * walk a player into an enemy, answer with the A, B and D keys, and check the resulting health,
 * enemy tally, objective text and scene. One test checks that GLOBALCONTROL and QUESTSTATUS keep
 * their first instance and values across a scene load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    /// <summary>
    /// The panel stays inactive, with a player bar of 100, an enemy bar of 40 and inactive question
    /// and back children; EnemyUI is the panel itself, so winning hides it.
    /// </summary>
    static samplequiz Fight(GameObject panel)
    {
        samplequiz quiz = panel.AddComponent<samplequiz>();
        quiz.Playerhealthbar = Bar(panel);
        quiz.Enemyhealthbar = Bar(panel, 40);
        quiz.objective = panel.AddComponent<Text>();
        quiz.shake = panel.AddComponent<Animator>();
        quiz.enemyoneAnim = panel.AddComponent<Animator>();
        quiz.playerAnim = panel.AddComponent<Animator>();
        quiz.question = Make("Question", panel);
        quiz.back = Make("Back", panel);
        quiz.EnemyUI = panel;
        return quiz;
    }

    [Fact]
    public void A1_Start_WalkIntoEnemyAndWinTheFight()
    {
        Global();
        GameObject player = Make("Player", tag: "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<PlayerIconMovement>().speed = 3f;
        player.SetActive(true);
        GameObject panel = Make("CombatPanel1");
        samplequiz quiz = Fight(panel);
        GameObject enemy = Make("Enemy");
        enemy.transform.position = new Vector3(4f, 0f);
        Rigidbody2D body = enemy.AddComponent<Rigidbody2D>();
        body.velocity = new Vector2(-0.5f, 0f);
        enemy.AddComponent<CircleCollider2D>().isTrigger = true;
        enemyAI ai = enemy.AddComponent<enemyAI>();
        ai.target = player.transform;
        ai.CombatPanel1 = panel;
        enemy.SetActive(true);

        // Holding right moves the player into the enemy's trigger, which must open the combat
        // panel and stop the enemy.
        Host.SetAxis("Horizontal", 1f);
        Run(1.2f);
        Host.SetAxis("Horizontal", 0f);
        Assert.True(panel.activeSelf);
        Assert.Equal(Vector2.zero, body.velocity);

        // Two A presses take the enemy bar from 40 to 0, raise the tally to 1 and show it as the
        // objective text.
        Host.Press(KeyCode.A);
        Host.Step();
        Host.Press(KeyCode.A);
        Host.Step();
        Assert.Equal(0, quiz.Enemyhealthbar.slider.value);
        Assert.Equal(1, GLOBALCONTROL.Instance.dungeonNO1enemies);
        Assert.Equal("1", quiz.objective.text);
        Assert.True(quiz.enemyoneAnim.GetBool("isEnemyDead"));
        // The panel stays up 2.4 s after the win and is gone by 2.6 s, with time running again.
        Run(2.4f);
        Assert.True(panel.activeSelf);
        Run(0.2f);
        Assert.False(panel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void A2_SharedStateSurvivesSceneLoads()
    {
        QUESTSTATUS quests = Quests();
        GLOBALCONTROL global = Global();
        quests.quest1START = 1;
        global.maxHP = 60;
        SceneManager.LoadScene("DungeonNumberTwo");
        Host.Step();
        Assert.Equal("DungeonNumberTwo", SceneManager.GetActiveScene().name);

        QUESTSTATUS secondQuests = Quests();
        GLOBALCONTROL secondGlobal = Global();
        // Unity's == treats a destroyed object as null, so the second pair must be destroyed by
        // now, while the first pair stays the Instance with its values.
        Host.Step();
        Assert.True(secondQuests == null && secondGlobal == null);
        Assert.Same(quests, QUESTSTATUS.Instance);
        Assert.Same(global, GLOBALCONTROL.Instance);
        Assert.Equal(1, QUESTSTATUS.Instance.quest1START);
        Assert.Equal(60, GLOBALCONTROL.Instance.maxHP);
    }

    [Fact]
    public void A1_WrongAnswersTakeThePlayerToZeroAndTheGameOverScene()
    {
        Global();
        samplequiz quiz = On(Fight(Make("CombatPanel1")));
        Host.Step();
        for (int i = 0; i < 4; i++)
        {
            // Four wrong answers leave currentHP at 20 without a game over; the D press then
            // empties the bar and loads build index 6.
            Host.Press(KeyCode.B);
            Host.Step();
        }
        Assert.Equal(20, GLOBALCONTROL.Instance.currentHP);
        Assert.NotEqual(6, SceneManager.GetActiveScene().buildIndex);
        Host.Press(KeyCode.D);
        Host.Step();
        Assert.Equal(0, quiz.Playerhealthbar.slider.value);
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void A1_LaterFightsCarryHealthOverAndCountOnFromTheTally()
    {
        Global().dungeonNO1enemies = 2;
        GLOBALCONTROL.Instance.currentHP = 60;
        samplequiz quiz = On(Fight(Make("CombatPanel1")));
        Host.Step();
        // Time is frozen after Start so that the win can be seen restoring it.
        Time.timeScale = 0f;
        // The player bar starts from GLOBALCONTROL's currentHP, here 60, not from its own maximum
        // of 100.
        Assert.Equal(60, quiz.Playerhealthbar.slider.value);
        Host.Press(KeyCode.A);
        Host.Step();
        Host.Press(KeyCode.A);
        Host.Step();
        Assert.Equal(3, GLOBALCONTROL.Instance.dungeonNO1enemies);
        Assert.Equal("3", quiz.objective.text);
        Run(2.6f);
        Assert.False(quiz.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }
}
