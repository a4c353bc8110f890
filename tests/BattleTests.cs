/*
 * xUnit facts that drive the quiz battles through the test host: the timed answer battle, the
 * training battle and its quest, the bot quiz, and the boss fight with its ending. Each test
 * builds objects, switches them on with On, advances frames with Host.Step and time with Run, then
 * checks health bars, player HP, counters, active objects, logs and the loaded scene. The static
 * helpers build every battle the same way, wiring fields by name with Inspect before On is called.
 * State is shared through GLOBALCONTROL.Instance, QUESTSTATUS.Instance and the static
 * enemydungeonstats counter, so a counter is read as a baseline before a fight. Random is seeded
 * so question order and evasion rolls repeat between runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

public class BattleTests : GameTest
{
    /// <summary>
    /// Makes count children named Question0, Question1 and so on under panel; the tests find the
    /// shown question by which one is active, and the distinct-count assertions compare these
    /// objects.
    /// </summary>
    static GameObject[] Questions(GameObject panel, int count) =>
        Enumerable.Range(0, count).Select(i => Make("Question" + i, panel)).ToArray();

    /// <summary>A battle panel with the health bars, questions, UI and animators every quiz battle reads.</summary>
    static T Fight<T>(int enemyHealth, int questions) where T : MonoBehaviour, new()
    {
        // The panel is named after the component type, and most parts are parented under it; the
        // question and enemy UI roots are made by Shown without a parent. The names passed to
        // Inspect must match the battle's own fields, since the tests read them back as
        // Enemyhealthbar, questions and so on.
        GameObject panel = Make(typeof(T).Name);
        T fight = panel.AddComponent<T>();
        Inspect(fight, "Playerhealthbar", Bar(panel));
        // enemyHealth is the enemy bar's start: the tests pass 40 for timed and training battles,
        // 80 for the bot and 200 for the boss.
        Inspect(fight, "Enemyhealthbar", Bar(panel, enemyHealth));
        Inspect(fight, "questions", Questions(panel, questions));
        Inspect(fight, "questionUI", Shown("QuestionUI"));
        Inspect(fight, "EnemyUI", Shown("EnemyUI"));
        Inspect(fight, "shake", panel.AddComponent<Animator>());
        Inspect(fight, "enemyoneAnim", Add<Animator>("Enemy", panel));
        Inspect(fight, "playerAnim", Add<Animator>("PlayerSprite", panel));
        return fight;
    }

    static BOSSBattle Boss(int questions)
    {
        // The two attack sound sources are public fields set directly, and On runs only after both
        // are in place.
        BOSSBattle boss = Fight<BOSSBattle>(200, questions);
        boss.playerAttackSfx = boss.gameObject.AddComponent<AudioSource>();
        boss.enemyAttackSfx = Add<AudioSource>("EnemySfx", boss.gameObject);
        return On(boss);
    }

    static TRAININGQUEST TrainingQuest()
    {
        TRAININGQUEST quest = Add<TRAININGQUEST>("TrainingQuest");
        // The four quest parts come from Make and the six text fields from Add, each matched to
        // TRAININGQUEST by field name.
        foreach (string part in new[] { "GAMEOBJECTIVE", "QUEST", "TRIGGER", "QUESTCOMPLETE" }) Inspect(quest, part, Make(part));
        foreach (string text in new[] { "timerText", "questText", "countkill", "enemiesdefeatedtext", "deathText", "playerdeathtext" }) Inspect(quest, text, Add<Text>(text));
        return On(quest);
    }

    static answer Timed(float appleChance = 0f)
    {
        // The tracker on GameMaster is switched on before the battle is built, so it already
        // exists when the battle first runs.
        On(Add<EnemyTracker>("GameMaster"));
        answer battle = Fight<answer>(40, 4);
        GameObject panel = battle.gameObject;
        battle.flee = Make("Flee");
        battle.apple = Make("apple");
        battle.player = Shown("Player");
        // The player stands at (2, 1, 0); the apple dropped in D3 is expected at (2.5, 1, 0.5),
        // offset by (0.5, 0, 0.5).
        battle.player.transform.position = new Vector3(2f, 1f);
        Inspect(battle, "Timer", panel.AddComponent<Text>());
        Inspect(battle, "playerDamageSfx", panel.AddComponent<AudioSource>());
        // A default of 0 keeps the drop out of tests that don't ask for it; D3 passes 1 so it can
        // assert the drop.
        battle.appleSpawnChance = appleChance;
        On(battle);
        // One step runs before returning, so a question is already active when a caller looks for
        // it.
        Host.Step();
        return battle;
    }

    /// <summary>Seeds Random so that the next Random.value is, or is not, at most 0.1.</summary>
    static void NextValueEvades(bool evade)
    {
        // The comparison reads as (Random.value <= 0.1f) == evade; First throws if none of the
        // 1000 seeds gives the wanted outcome.
        int seed = Enumerable.Range(0, 1000).First(s => { Random.InitState(s); return Random.value <= 0.1f == evade; });
        // Searching drew values from the generator, so it is re-seeded with the found seed to make
        // that same first value the next one drawn.
        Random.InitState(seed);
    }

    [Fact]
    public void D3_TimedBattle_FastAndSlowHitsDefeatTheEnemyAndDropAnApple()
    {
        Global();
        // enemiesDefeated is static and outlives earlier tests, so only the increase is checked.
        int counted = enemydungeonstats.enemiesDefeated;
        answer battle = Timed(appleChance: 1f);
        // The expected bars imply a 30-point hit for the answer after 2 seconds (40 to 10) and a
        // 20-point hit for the later one (10 to -10).
        Run(2f);
        battle.CorrectAnswer();
        Assert.Equal(10f, battle.Enemyhealthbar.slider.value);
        Run(4.5f);
        Assert.Equal("0:55", battle.GetComponent<Text>().text);
        battle.CorrectAnswer();
        Assert.Equal(-10, battle.enemymaxHealth);
        Assert.Equal(1, GLOBALCONTROL.Instance.dungeonNO1enemies);
        Assert.Equal(counted + 1, enemydungeonstats.enemiesDefeated);
        // The defeat flag and the apple are checked only after one more step.
        Host.Step();
        Assert.True(battle.enemyoneAnim.GetBool("isEnemyDead"));
        Assert.True(battle.apple.activeSelf);
        GameObject dropped = GameObject.Find("apple(Clone)");
        Assert.Equal(new Vector3(2.5f, 1f, 0.5f), dropped.transform.position);
        // The panel must still be up 2.4 seconds after the win and gone by 2.6.
        Run(2.4f);
        Assert.True(battle.gameObject.activeSelf);
        Run(0.2f);
        Assert.False(battle.gameObject.activeSelf);
        Assert.False(battle.EnemyUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Exactly one "Apple Dropped" log means the drop ran once.
        Assert.Single(Host.Logs.Where(l => l == "Apple Dropped"));
    }

    [Fact]
    public void D3_WrongAnswersTimeoutsEvasionAndGameOver()
    {
        Global();
        // A fixed seed makes the order of questions shown repeat.
        Random.InitState(2);
        answer battle = Timed();
        var asked = new List<GameObject> { battle.questions.Single(q => q.activeSelf) };
        // An evaded wrong answer leaves HP at 100; the next, not evaded, costs 20 (100 to 80).
        NextValueEvades(true);
        battle.WrongAnswer();
        asked.Add(battle.questions.Single(q => q.activeSelf));
        Assert.Equal(100, GLOBALCONTROL.Instance.maxHP);
        Assert.Equal("Player Evade the Attack", Host.Logs[^1]);
        NextValueEvades(false);
        battle.WrongAnswer();
        asked.Add(battle.questions.Single(q => q.activeSelf));
        Assert.Equal(80, GLOBALCONTROL.Instance.maxHP);
        Assert.Equal(80f, battle.Playerhealthbar.slider.value);
        // The timeout costs 40 at the 60-second mark: HP is still 80 at 59.9 seconds and 40 at
        // 60.1.
        Run(59.9f);
        Assert.Equal(80, GLOBALCONTROL.Instance.maxHP);
        Run(0.2f);
        asked.Add(battle.questions.Single(q => q.activeSelf));
        // Four prompts from four questions, all distinct, so no question was repeated.
        Assert.Equal(4, asked.Distinct().Count());
        Assert.Equal(40, GLOBALCONTROL.Instance.maxHP);
        Assert.False(battle.flee.activeSelf);
        // A wrong answer from 40 leaves 20, shows flee and hides the question UI; the empty scene
        // name shows no scene was loaded, and 60.1 more seconds cost nothing.
        NextValueEvades(false);
        battle.WrongAnswer();
        Assert.True(battle.flee.activeSelf);
        Assert.False(battle.questionUI.activeSelf);
        Assert.Equal(20, GLOBALCONTROL.Instance.maxHP);
        Host.Step();
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Run(60.1f);
        Assert.Equal(20, GLOBALCONTROL.Instance.maxHP);

        // From 10 HP one unevaded hit leaves -10, and the next step loads GameOverLvlOne.
        Host.Reset();
        Global().maxHP = 10;
        battle = Timed();
        NextValueEvades(false);
        battle.WrongAnswer();
        Host.Step();
        Assert.Equal("GameOverLvlOne", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void D3_AppleHealsUpToThirtyButNotPastAHundred()
    {
        // Each pair is (start HP, HP after one apple): an apple adds 30, capped at 100, so 50
        // gives 80 and 90 gives 100.
        foreach (var (hp, healed) in new[] { (50, 80), (90, 100) })
        {
            Host.Reset();
            Global().maxHP = hp;
            appleheal apple = Add<appleheal>("apple");
            apple.Playerhealthbar = Bar();
            apple.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
            On(apple);
            appleheal second = Add<appleheal>("apple");
            second.Playerhealthbar = apple.Playerhealthbar;
            second.gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
            // The second apple sits at (3, 0), away from the player at the origin, so the first
            // pick-up touches only the first apple.
            On(second).transform.position = new Vector3(3f, 0f);
            GameObject player = Make("Player", tag: "Player");
            player.AddComponent<Rigidbody2D>();
            player.AddComponent<BoxCollider2D>();
            // Make leaves the player inactive, so switching it on after a first step makes the
            // pick-up a new overlap in the next step.
            Host.Step();
            player.SetActive(true);
            Host.Step();
            Assert.Equal(healed, GLOBALCONTROL.Instance.maxHP);
            Assert.Equal(healed, apple.Playerhealthbar.slider.value);
            // apple == null holding means the first apple was destroyed by the pick-up.
            Assert.True(apple == null);
            // Moving onto the second apple gives 100 in both rounds, since 80 + 30 and 100 + 30
            // are both capped.
            player.transform.position = new Vector3(3f, 0f);
            Host.Step();
            Assert.Equal(100, GLOBALCONTROL.Instance.maxHP);
        }
    }

    [Fact]
    public void D4_TrainingBattle_KillsRespawnsAndTheTrainingQuest()
    {
        // Starting at 90, the timeout at 60 seconds costs 20 here (90 to 70), against 40 in the
        // timed battle.
        Global().maxHP = 90;
        Quests();
        On(Add<EnemyTracker>("GameMaster"));
        traininganswer training = Fight<traininganswer>(40, 12);
        training.back = Shown("Back");
        training.flee = Make("Flee");
        training.respawnpointTrigger = Make("RespawnTrigger");
        training.respawnPoint = Shown("Respawn").transform;
        training.respawnPoint.position = new Vector3(-4f, 2f);
        training.player = Shown("Player").transform;
        training.maxhealthafterdeath = 60;
        Inspect(training, "Timer", training.gameObject.AddComponent<Text>());
        On(training);
        TRAININGQUEST quest = TrainingQuest();
        Random.InitState(1);
        Host.Step();
        var asked = new List<GameObject> { training.questions.Single(q => q.activeSelf) };

        quest.Confirm();
        Assert.Equal(1, QUESTSTATUS.Instance.quest4START);
        Assert.True(quest.GAMEOBJECTIVE.activeSelf && !quest.QUEST.activeSelf);
        Run(60.1f);
        Assert.Equal(70, GLOBALCONTROL.Instance.maxHP);
        Assert.Equal("01:00", quest.timerText.text);
        asked.Add(training.questions.Single(q => q.activeSelf));
        // Four wrong answers from 70 give 50, 30, 10 and then -10, a death that respawns the
        // player at (-4, 2), resets HP to maxhealthafterdeath (60) and counts one death.
        for (int i = 0; i < 4; i++)
        {
            training.WrongAnswer();
            asked.Add(training.questions.Single(q => q.activeSelf));
        }
        // Six prompts drawn from twelve questions, all distinct.
        Assert.Equal(6, asked.Distinct().Count());
        Assert.Equal(60, GLOBALCONTROL.Instance.maxHP);
        Assert.Equal(new Vector3(-4f, 2f), training.player.position);
        Assert.True(training.respawnpointTrigger.activeSelf);
        Assert.Equal(1, GLOBALCONTROL.Instance.trainingdungeondeaths);

        // Two right answers defeat the 40-health enemy and count one training kill.
        training.CorrectAnswer();
        training.CorrectAnswer();
        Assert.Equal(1, GLOBALCONTROL.Instance.trainingdungeonenemies);
        Run(2.6f);
        Assert.False(training.gameObject.activeSelf);
        Assert.Equal("1", quest.countkill.text);
        Assert.Equal("1", quest.deathText.text);
        // Forcing the kill count to 5 completes the quest on the next step, unlocking the hint
        // skill but not reveal.
        GLOBALCONTROL.Instance.trainingdungeonenemies = 5;
        Host.Step();
        Assert.True(quest.QUESTCOMPLETE.activeSelf && !quest.GAMEOBJECTIVE.activeSelf);
        Assert.True(GLOBALCONTROL.Instance.hintSkill);
        Assert.False(GLOBALCONTROL.Instance.revealSkill);

        // From 100, four wrong answers leave 20 and show flee; 60.1 seconds later HP is still 20,
        // so no timeout hit follows.
        GLOBALCONTROL.Instance.maxHP = 100;
        traininganswer last = Fight<traininganswer>(40, 4);
        last.flee = Make("LastFlee");
        Inspect(last, "Timer", last.gameObject.AddComponent<Text>());
        On(last);
        Host.Step();
        for (int i = 0; i < 4; i++) last.WrongAnswer();
        Assert.True(last.flee.activeSelf);
        Run(60.1f);
        Assert.Equal(20, GLOBALCONTROL.Instance.maxHP);
    }

    [Fact]
    public void D4_TrainingTrackerStatusAndAFastCleanRunUnlockingBothSkills()
    {
        Global();
        Quests();
        enemytrainingtracker tracker = Add<enemytrainingtracker>("Tracker");
        tracker.Objective = Add<Text>("Objective");
        tracker.uiPanel = Make("Panel");
        tracker.enemyThreshold = 2;
        On(tracker);
        trainingstatus status = Add<trainingstatus>("Status");
        status.enemy = Add<Text>("Kills");
        status.Timer = Add<Text>("Time");
        status.finalhiddenquest = Make("FinalQuest");
        On(status);
        TRAININGQUEST quest = TrainingQuest();
        Host.Step();
        quest.Confirm();

        tracker.Add_DefeatedEnemy();
        Assert.True(tracker.uiPanel.activeSelf);
        // The test hides the panel so that the second defeat showing it again can be seen.
        tracker.uiPanel.SetActive(false);
        // 65 seconds show as "01:05".
        Run(65f);
        Assert.Equal("01:05", status.Timer.text);
        Assert.Equal("1", status.enemy.text);
        Assert.False(status.finalhiddenquest.activeSelf);
        tracker.Add_DefeatedEnemy();
        Assert.Equal("2", tracker.Objective.text);
        Assert.True(tracker.uiPanel.activeSelf);
        // With the threshold of 2 reached, the final quest appears one frame after the second
        // defeat.
        Run(0.1f);
        Assert.True(status.finalhiddenquest.activeSelf);
        status.Confirm();
        Assert.Equal(1, QUESTSTATUS.Instance.quest5FINISH);

        // Setting enemycount to 5 unlocks both skills on the next step.
        tracker.enemycount = 5;
        Host.Step();
        Assert.True(GLOBALCONTROL.Instance.revealSkill && GLOBALCONTROL.Instance.hintSkill);
    }

    [Fact]
    public void D5_BotQuiz_FourRightAnswersDefeatTheBot()
    {
        Random.InitState(2);
        Global();
        Quests();
        botANSWER bot = Fight<botANSWER>(80, 5);
        bot.objective = bot.gameObject.AddComponent<Text>();
        On(bot);
        Host.Step();
        var order = new List<GameObject> { bot.questions.Single(q => q.activeSelf) };
        // A wrong answer costs 20 (100 to 80); three right answers then take the bot from 80 to
        // 20, so each does 20, and the fourth takes it to 0.
        bot.WrongAnswer();
        order.Add(bot.questions.Single(q => q.activeSelf));
        Assert.Equal(80, GLOBALCONTROL.Instance.maxHP);
        for (int i = 0; i < 3; i++)
        {
            bot.CorrectAnswer();
            order.Add(bot.questions.Single(q => q.activeSelf));
        }
        Assert.Equal(5, order.Distinct().Count());
        Assert.Equal(1, bot.Enemyhealthbar.slider.value / 20f);
        bot.CorrectAnswer();
        Assert.Equal(0f, bot.Enemyhealthbar.slider.value);
        Assert.Equal(1, QUESTSTATUS.Instance.enemydefeated);
        Assert.DoesNotContain(bot.questions, q => q.activeSelf);
        Assert.False(bot.EnemyUI.activeSelf);
        Assert.Equal(1, bot.enemycount);
        Assert.True(bot.enemyoneAnim.GetBool("isEnemyDead"));
        Run(2.6f);
        Assert.False(bot.gameObject.activeSelf);

        // The new bot reads player HP 90 into its bar; four wrong answers leave 10 without a scene
        // change, and the fifth, at -10, loads build index 6.
        GLOBALCONTROL.Instance.maxHP = 90;
        botANSWER next = On(Fight<botANSWER>(80, 5));
        Host.Step();
        Assert.Equal(90f, next.Playerhealthbar.slider.value);
        for (int i = 0; i < 4; i++) next.WrongAnswer();
        Host.Step();
        Assert.NotEqual(6, SceneManager.GetActiveScene().buildIndex);
        next.WrongAnswer();
        Host.Step();
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);

        // A right answer hides PREVIOUSQUESTION, shows NEXTQUESTION and takes the enemy bar from
        // 80 to 60.
        botquestion step = Add<botquestion>("Step");
        step.Enemyhealthbar = Bar(null, 80);
        step.PREVIOUSQUESTION = Shown("Q1");
        step.NEXTQUESTION = Make("Q2");
        On(step);
        Host.Step();
        step.CORRECTANSWER();
        Assert.True(step.NEXTQUESTION.activeSelf && !step.PREVIOUSQUESTION.activeSelf);
        Assert.Equal(60f, step.Enemyhealthbar.slider.value);
    }

    [Fact]
    public void D6_BossBattle_TenRightAnswersDefeatTheBossAndTheEndingRolls()
    {
        Global();
        Quests();
        int counted = enemydungeonstats.enemiesDefeated;
        On(Add<EnemyTracker>("GameMaster"));
        BOSSBattle boss = Boss(12);
        Host.Step();
        // Only one of the twelve questions is shown at a time.
        Assert.Single(boss.questions, q => q.activeSelf);
        boss.WrongAnswer();
        Assert.Equal(80, GLOBALCONTROL.Instance.maxHP);
        // Ten right answers empty the 200-point boss bar, 20 per answer.
        for (int i = 0; i < 10; i++) boss.CorrectAnswer();
        Assert.Equal(0f, boss.Enemyhealthbar.slider.value);
        Assert.Equal(1, GLOBALCONTROL.Instance.dungeonNO1enemies);
        Assert.Equal(counted + 1, enemydungeonstats.enemiesDefeated);
        Host.Step();
        Assert.True(boss.enemyoneAnim.GetBool("isEnemyDead"));
        Run(2.6f);
        Assert.False(boss.gameObject.activeSelf);
        Assert.False(boss.EnemyUI.activeSelf);

        EndScript end = Add<EndScript>("Ending");
        end.end = end.gameObject.AddComponent<Animator>();
        end.credits = Add<Animator>("Credits");
        end.boss = Shown("BossSprite");
        end.endcredit = Make("EndCredit");
        end.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        On(end);
        // The player has no tag but gets a Rigidbody2D and collider, because the physics stub
        // pairs colliders only when at least one side has a body.
        GameObject player = Make("Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.SetActive(true);
        Host.Step();
        Assert.True(end.endcredit.activeSelf && end.end.GetBool("Start"));
        Assert.False(end.boss.activeSelf);
        Assert.Equal(1, QUESTSTATUS.Instance.quest6FINISH);
        // The credits start scrolling between 4.9 and 5.1 seconds after the ending starts.
        Run(4.9f);
        Assert.False(end.credits.GetBool("Scroll"));
        Run(0.2f);
        Assert.True(end.credits.GetBool("Scroll"));
    }

    [Fact]
    public void D6_BossWrongAnswersEndTheGameAtZeroOrBelow()
    {
        // From 30, one wrong answer leaves 10 with no scene loaded; the second, at -10, ends the
        // game.
        Global().maxHP = 30;
        On(Add<EnemyTracker>("GameMaster"));
        BOSSBattle boss = Boss(4);
        Host.Step();
        boss.WrongAnswer();
        Host.Step();
        Assert.Equal("", SceneManager.GetActiveScene().name);
        boss.WrongAnswer();
        Host.Step();
        Assert.Equal("GameOverLvlOne", SceneManager.GetActiveScene().name);
    }
}
