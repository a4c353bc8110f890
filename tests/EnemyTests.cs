/*
 * Exercises the enemies, triggers, scene loaders and traps one scenario per test. Each test builds
 * its scene from scratch with the GameTest helpers, advances with Host.Step or Run, and then
 * asserts on positions, colours, active flags, animator bools, time scale and the active scene.
 * Chaser is the shared factory for chasing enemies, and the first test reaches it through
 * reflection so one loop can cover five unrelated types. Loops over cases begin each case with
 * Host.Reset, and tests with random choices seed UnityEngine.Random so the outcome repeats from
 * run to run.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Random = UnityEngine.Random;

public class EnemyTests : GameTest
{
    /// <summary>
    /// Builds a chaser of type T at the given position, named after the type, and sets its target,
    /// CombatPanel1 and transition fields by name through Inspect, with a fresh Animator for
    /// transition. The boolean passed to Body is true only when T is enemyAI.
    /// </summary>
    static T Chaser<T>(GameObject player, GameObject panel, Vector3 at) where T : MonoBehaviour, new()
    {
        GameObject go = Body(typeof(T).Name, at, typeof(T) == typeof(enemyAI));
        T ai = go.AddComponent<T>();
        Inspect(ai, "target", player.transform);
        Inspect(ai, "CombatPanel1", panel);
        Inspect(ai, "transition", go.AddComponent<Animator>());
        return On(ai);
    }

    [Fact]
    public void C1_ChaseAndFight_ChasersCloseInUprightAndOpenTheFight()
    {
        // The five types share one setup and one set of expectations, and differ only in the time
        // scale checked at the end.
        Type[] kinds = { typeof(enemyAI), typeof(enemyAI1), typeof(enemyAI2), typeof(enemyAI3), typeof(EnemyAI4) };
        foreach (Type kind in kinds)
        {
            Host.Reset();
            GameObject player = On(Body("Player", Vector3.zero, tag: "Player"));
            GameObject panel = Make("CombatPanel1");
            // kind is known only at run time, so Chaser is looked up among non-public statics,
            // closed over kind with MakeGenericMethod and invoked, and the result is cast back to
            // MonoBehaviour. nameof keeps the lookup in step with a rename, but a public Chaser
            // would not match these binding flags and GetMethod would return null.
            var chaser = (MonoBehaviour)typeof(EnemyTests).GetMethod(nameof(Chaser), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .MakeGenericMethod(kind).Invoke(null, new object[] { player, panel, new Vector3(1.4f, 0f) });
            Run(0.2f);
            // The chaser starts 1.4 to the right of the player and must move left at 1.7 units per
            // second: after 0.2 seconds x = 1.4 − 0.34 = 1.06, checked to two decimals.
            Assert.Equal(1.4f - 1.7f * 0.2f, chaser.transform.position.x, 2);
            // Moving toward the player must not rotate the chaser.
            Assert.Equal(Quaternion.identity, chaser.transform.rotation);
            Run(0.4f);
            // By 0.6 seconds in total the chaser must have opened the combat panel; the type name
            // is the failure message, so a failing iteration names its type.
            Assert.True(panel.activeSelf, kind.Name);
            // Only enemyAI leaves time running at 1; the other four must pause the game with a
            // time scale of 0 once the fight opens.
            Assert.Equal(kind == typeof(enemyAI) ? 1f : 0f, Time.timeScale);
        }
    }

    [Fact]
    public void C1_ChasersStayStillOutOfRangeAndPlayGameLoadsTwoScenesOn()
    {
        // Starting at build index 3 lets the later load be checked as a move from index 3 to 5.
        Host.Reset("DungeonNumberOne", 3);
        GameObject player = On(Body("Player", Vector3.zero, tag: "Player"));
        enemyAI1 ai = Chaser<enemyAI1>(player, Make("CombatPanel1"), new Vector3(1.6f, 0f));
        Run(0.5f);
        // At 1.6 from the player the chaser must not move at all in half a second, so its chase
        // range lies between the 1.4 of the first test and 1.6.
        Assert.Equal(1.6f, ai.transform.position.x);
        // Moving the player to 1.2 brings the chaser into range, and a tenth of a second is enough
        // for it to pause the game.
        player.transform.position = new Vector3(1.2f, 0f);
        Run(0.1f);
        Assert.Equal(0f, Time.timeScale);
        // PlayGame must set the Start bool at once but delay the load: at 0.98 seconds the index
        // is still 3, and by 1.02 it is 5. This pins a delay of about one second.
        ai.PlayGame();
        Run(0.98f);
        Assert.True(ai.transition.GetBool("Start"));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Run(0.04f);
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void C2_Patrol_HostileWaitsAtPointsAndPatrolFlipsAtTheTurn()
    {
        // Seed 3 fixes the hostile's random choices, so the point it stops at is the same on every
        // run.
        Random.InitState(3);
        HostileAI hostile = Add<HostileAI>("Hostile");
        hostile.speed = 2f;
        hostile.startWaitTime = 1f;
        hostile.patrolPoints = new[] { Shown("P0").transform, Shown("P1").transform };
        hostile.patrolPoints[0].position = new Vector3(-2f, 0f);
        hostile.patrolPoints[1].position = new Vector3(2f, 0f);
        hostile.hostile = hostile.gameObject.AddComponent<Animator>();
        On(hostile);
        // One step is enough for the hostile to start running toward a point.
        Host.Step();
        Assert.True(hostile.hostile.GetBool("isRunning"));
        // After 1.1 seconds at speed 2 the hostile must sit exactly on a patrol point with
        // isRunning off. The points are at x = −2 and 2, and the absolute value accepts either
        // one.
        Run(1.1f);
        Vector3 point = hostile.transform.position;
        Assert.Equal(2f, Math.Abs(point.x), 3);
        Assert.False(hostile.hostile.GetBool("isRunning"));
        // startWaitTime is 1, so 0.8 seconds later the hostile must still be waiting, unmoved.
        Run(0.8f);
        Assert.Equal(point, hostile.transform.position);

        enemypatrol patrol = Add<enemypatrol>("Patrol");
        patrol.gameObject.AddComponent<SpriteRenderer>();
        patrol.moveSpeed = 1f;
        patrol.leftPoint = Shown("Left").transform;
        patrol.midPoint = Shown("Mid").transform;
        patrol.rightPoint = Shown("Right").transform;
        patrol.leftPoint.position = new Vector3(-1f, 0f);
        patrol.midPoint.position = new Vector3(1f, 0f);
        patrol.rightPoint.position = new Vector3(3f, 0f);
        On(patrol);
        // At moveSpeed 1 the patrol is at x = 0.5 after half a second, heading right toward
        // midPoint at x = 1, with its sprite unflipped.
        Run(0.5f);
        Assert.Equal(0.5f, patrol.transform.position.x, 3);
        Assert.False(patrol.spriteRenderer.flipX);
        // By 1.02 seconds in total it has reached midPoint, where it must turn back and flip its
        // sprite.
        Run(0.52f);
        Assert.True(patrol.spriteRenderer.flipX);
    }

    [Fact]
    public void C3_LineOfSight_ChasesOnlyWhenNothingIsInBetween()
    {
        GameObject player = On(Body("Player", new Vector3(3f, 0f), tag: "Player"));
        GameObject wall = Make("Wall");
        // The wall sits halfway between the enemy at the origin and the player at x = 3, on layer
        // 8.
        wall.layer = 8;
        wall.transform.position = new Vector3(1.5f, 0f);
        wall.AddComponent<BoxCollider2D>();
        wall.SetActive(true);
        ENEMYAIenhanced enemy = Body("Enemy", Vector3.zero).AddComponent<ENEMYAIenhanced>();
        enemy.gameObject.AddComponent<SpriteRenderer>().color = Color.blue;
        enemy.speed = 1f;
        // 1 << 8 = 256 is a layer mask holding only layer 8, the wall's layer, so only the wall
        // can block the line of sight.
        enemy.obstacleLayer = 1 << 8;
        enemy.aggroColor = Color.red;
        enemy.collisionPanel = Shown("Panel");
        On(enemy);
        SpriteRenderer sprite = enemy.GetComponent<SpriteRenderer>();
        // With the wall in the way, the enemy must stay at the origin, stay blue, keep its panel
        // hidden and log "The player vanished." as its latest message.
        Run(0.5f);
        Assert.Equal(Vector3.zero, enemy.transform.position);
        Assert.Equal(Color.blue, sprite.color);
        Assert.False(enemy.collisionPanel.activeSelf);
        Assert.Equal("The player vanished.", Host.Logs[^1]);

        // With the wall inactive the line is clear: in 0.5 seconds at speed 1 the enemy moves to x
        // = 0.5, turns red and sets flipX while the player is to its right.
        wall.SetActive(false);
        Run(0.5f);
        Assert.Equal(0.5f, enemy.transform.position.x, 2);
        Assert.Equal(Color.red, sprite.color);
        Assert.True(sprite.flipX);
        // With the player at x = −1 the enemy faces left (flipX false). The gap of 0.5 − (−1) =
        // 1.5 takes exactly the 1.5 seconds run at speed 1, after which collisionPanel must be
        // showing.
        player.transform.position = new Vector3(-1f, 0f);
        Run(1.5f);
        Assert.False(sprite.flipX);
        Assert.True(enemy.collisionPanel.activeSelf);
        // Moving the player to x = −9 must make the enemy drop its aggro colour within one step.
        player.transform.position = new Vector3(-9f, 0f);
        Host.Step();
        Assert.Equal(Color.blue, sprite.color);
    }

    [Fact]
    public void C3_SampleEnemyDrawsItsRayRedOnAHitAndGreenWhenClear()
    {
        sampleenemy eye = Add<sampleenemy>("Eye");
        eye.rotationSpeed = 90f;
        eye.visionDistance = 5f;
        // With a rotation speed of 90 degrees per second and a vision distance of 5, the eye draws
        // its ray through this LineRenderer.
        eye.line = eye.gameObject.AddComponent<LineRenderer>();
        On(eye);
        GameObject target = Make("Crate");
        target.transform.position = new Vector3(3f, 0f);
        target.AddComponent<BoxCollider2D>();
        target.SetActive(true);
        // The crate sits on the ray at x = 3, so the line turns red and ends at the crate's near
        // face, 3 − 0.5 = 2.5, for a box collider of unit size.
        Host.Step();
        Assert.Equal(Color.red, eye.line.startColor);
        Assert.Equal(2.5f, eye.line.GetPosition(1).x, 2);
        Run(1f);
        // 91.8 degrees is 90 degrees per second over 1.02 seconds, the run plus the earlier step.
        // The ray now points almost straight up and misses the crate, so the line is green and its
        // end y is about 5 × sin 91.8° ≈ 4.998.
        Assert.Equal(91.8f, eye.transform.rotation.eulerAngles.z, 0.01f);
        Assert.Equal(Color.green, eye.line.endColor);
        Assert.Equal(5f, eye.line.GetPosition(1).y, 0.01f);
    }

    [Fact]
    public void C4_Teleport_JumpsToOneOfItsPointsEveryTwoToFourSeconds()
    {
        // Seed 7 fixes which point the teleporter picks.
        Random.InitState(7);
        enemyTELEPORT tele = Add<enemyTELEPORT>("Ghost");
        tele.pointA = Shown("A").transform;
        tele.pointB = Shown("B").transform;
        tele.pointA.position = new Vector3(-5f, 0f);
        tele.pointB.position = new Vector3(5f, 0f);
        On(tele).transform.position = new Vector3(0f, 3f);
        // Nothing may move before two seconds. By 4.02 seconds in total it must be on point A or
        // B, so |x| = 5; the two checks bracket the two-to-four-second interval.
        Run(1.98f);
        Assert.Equal(new Vector3(0f, 3f), tele.transform.position);
        Run(2.04f);
        Assert.Equal(5f, Math.Abs(tele.transform.position.x));
    }

    [Fact]
    public void C5_BossMovement_FlagsRaiseSpeedAndTheSpriteFacesTheVelocity()
    {
        Pathfinding.AIPath path = Add<Pathfinding.AIPath>("Boss");
        path.maxSpeed = 1f;
        BOSSMOVEMENT boss = path.gameObject.AddComponent<BOSSMOVEMENT>();
        // Each call to IncreaseSpeed is expected to set the next free flag and add
        // speedIncreaseAmount to maxSpeed.
        boss.flags = new bool[3];
        boss.speedIncreaseAmount = 0.5f;
        boss.aiPath = path;
        graphics look = Add<graphics>("Graphics", path.gameObject);
        look.aiPath = path;
        On(look);
        On(path).destination = new Vector3(0f, 10f);
        Host.Step();
        // Two increases set flags 0 and 1 and raise maxSpeed from 1 to 1 + 2 × 0.5 = 2.
        boss.IncreaseSpeed();
        boss.IncreaseSpeed();
        Host.Step();
        Assert.Equal(new[] { true, true, false }, boss.flags);
        Assert.Equal(2f, path.maxSpeed, 4);
        // Moving toward (0, 10), the graphics must face straight up, so their right axis is
        // Vector3.up and the z angle is 90.
        Host.Step();
        Assert.Equal(Vector3.up, look.transform.right);
        Assert.Equal(90f, look.transform.rotation.eulerAngles.z, 2);
        // Clearing a flag afterwards must not lower the speed back.
        boss.flags[1] = false;
        Host.Step();
        Assert.Equal(2f, path.maxSpeed, 4);
    }

    [Fact]
    public void C6_Runner_DrivesRightUntilItTouchesItsPlayer()
    {
        GameObject player = Body("Player", new Vector3(2f, 0f));
        sanple runner = Body("Runner", Vector3.zero).AddComponent<sanple>();
        runner.player = player;
        runner.panel = Make("Panel");
        On(runner);
        player.SetActive(true);
        // The runner starts at the origin and is at x = 0.9 after 0.2 seconds, so it must move
        // right at 4.5 units per second.
        Run(0.2f);
        Assert.Equal(0.9f, runner.transform.position.x, 2);
        // By 0.4 seconds it reaches the player at x = 2 and opens its panel. After that it must
        // stay where it stopped.
        Run(0.2f);
        Assert.True(runner.panel.activeSelf);
        float x = runner.transform.position.x;
        Run(0.2f);
        Assert.Equal(x, runner.transform.position.x);
    }

    [Fact]
    public void C7_TrainingBots_ShowTheirPanelsNearAndOnContact()
    {
        GameObject player = On(Body("Player", new Vector3(5f, 0f)));
        TRAININGBOT bot = Body("Bot", Vector3.zero).AddComponent<TRAININGBOT>();
        bot.target = player.transform;
        bot.CombatPanel1 = Make("CombatPanel1");
        On(bot);
        bottraining trainer = Body("Trainer", new Vector3(20f, 0f)).AddComponent<bottraining>();
        trainer.target = player.transform;
        trainer.CombatPanel1 = Make("TrainerPanel");
        trainer.subquest = Make("Subquest");
        On(trainer);
        Host.Step();
        Assert.False(bot.CombatPanel1.activeSelf);
        // The bot must show its panel with the player 0.55 away and hide it again at 5.
        player.transform.position = new Vector3(0.55f, 0f);
        Host.Step();
        Assert.True(bot.CombatPanel1.activeSelf);
        player.transform.position = new Vector3(5f, 0f);
        Host.Step();
        Assert.False(bot.CombatPanel1.activeSelf);

        // At 0.8 from the trainer only the subquest shows; at 0.4 the combat panel shows too.
        // accept must reopen the panel after it has been closed by hand.
        player.transform.position = new Vector3(19.2f, 0f);
        Host.Step();
        Assert.True(trainer.subquest.activeSelf);
        Assert.False(trainer.CombatPanel1.activeSelf);
        player.transform.position = new Vector3(19.6f, 0f);
        Host.Step();
        Assert.True(trainer.CombatPanel1.activeSelf);
        trainer.CombatPanel1.SetActive(false);
        trainer.accept();
        Assert.True(trainer.CombatPanel1.activeSelf);
    }

    [Fact]
    public void C8_TouchToGo_EachLoadsItsSceneInItsTime()
    {
        GameObject enemy = Shown("Enemy");
        CollPlayer coll = On(Add<CollPlayer>("Player"));
        // The contact's gameObject is set through reflection, and the non-public OnCollisionEnter
        // message is called directly with it. One step later the active scene must be Combat1.
        var contact = new Collision();
        typeof(Collision).GetProperty("gameObject").SetValue(contact, enemy);
        typeof(CollPlayer).GetMethod("OnCollisionEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(coll, new object[] { contact });
        Host.Step();
        Assert.Equal("Combat1", SceneManager.GetActiveScene().name);

        (Func<GameObject, Animator> add, string scene, float seconds)[] doors =
        {
            (go => go.AddComponent<ToTraining>().transition = go.AddComponent<Animator>(), "TRAININGDUNGEON", 3f),
            (go => go.AddComponent<ToUpperDungeon>().transition = go.AddComponent<Animator>(), "DungeonNumberTwoUpper", 1f),
            (go => go.AddComponent<ToEndScene>().transition = go.AddComponent<Animator>(), "EndingScene", 3f),
        };
        // Each door entry holds a factory that adds the door component and returns the Animator it
        // assigned (an assignment expression yields the assigned value), plus the target scene and
        // the expected delay.
        foreach (var door in doors)
        {
            Host.Reset("Hub", 2);
            GameObject gate = Body("Door", Vector3.zero, trigger: true);
            Animator transition = door.add(gate);
            gate.SetActive(true);
            On(Body("Player", new Vector3(0.2f, 0f)));
            Host.Step();
            Assert.True(transition.GetBool("Start"));
            // The load must wait the full delay: 0.04 seconds early the scene is still Hub, and
            // 0.04 seconds later it is the door's scene.
            Run(door.seconds - 0.04f);
            Assert.Equal("Hub", SceneManager.GetActiveScene().name);
            Run(0.04f);
            Assert.Equal(door.scene, SceneManager.GetActiveScene().name);
        }

        Host.Reset();
        // The boss trigger must ignore a body without the Player tag, leaving build index 0, and
        // load index 7 once a Player-tagged body enters.
        On(Add<boss>("Boss")).gameObject.AddComponent<CircleCollider2D>().isTrigger = true;
        On(Body("Stranger", Vector3.zero));
        Host.Step();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        On(Body("Player", Vector3.zero, tag: "Player"));
        Host.Step();
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void C8_MainMenuAfterAKeyOrAMinuteAndTheRetryButtons()
    {
        On(Add<LoadMainMenu>("Opening"));
        // Without a key press the menu loads only after a minute: still the start scene at 59.9
        // seconds, TitleS2 at 60.1.
        Run(59.9f);
        Assert.Equal("", SceneManager.GetActiveScene().name);
        Run(0.2f);
        Assert.Equal("TitleS2", SceneManager.GetActiveScene().name);

        Host.Reset("Opening", 0);
        On(Add<LoadMainMenu>("Opening"));
        Host.Step();
        // After Space, the load waits about half a second: still Opening at 0.48 seconds, TitleS2
        // by 0.52.
        Host.Press(KeyCode.Space);
        Run(0.48f);
        Assert.Equal("Opening", SceneManager.GetActiveScene().name);
        Run(0.04f);
        Assert.Equal("TitleS2", SceneManager.GetActiveScene().name);

        // Each row maps the two quest start values to the build index that clickGame must load.
        foreach (var (quest5, quest6, scene) in new[] { (0, 1, 0), (1, 0, 4), (1, 1, 5) })
        {
            Host.Reset("GameOver", 0);
            Quests().quest5START = quest5;
            QUESTSTATUS.Instance.quest6START = quest6;
            retry buttons = On(Add<retry>("Buttons"));
            Host.Step();
            buttons.clickGame();
            Host.Step();
            Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
        }
        // MainMenu must load index 1, and QuitGame must request a quit.
        retry menu = On(Add<retry>("Buttons"));
        menu.MainMenu();
        menu.QuitGame();
        Host.Step();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Host.QuitRequested);

        Host.Reset("DungeonNumberTwo", 6);
        // The retry must reload the current scene, keeping its name and index, and restore the
        // time scale from 0 to 1.
        Time.timeScale = 0f;
        On(Add<retrySCENE>("Retry")).OnRetryButtonClicked();
        Host.Step();
        Assert.Equal("DungeonNumberTwo", SceneManager.GetActiveScene().name);
        Assert.Equal(6, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void C9_Traps_FireOnThePlayerAndTheTrapQuestionCostsHealth()
    {
        Random.InitState(1);
        traps trap = Body("Spikes", Vector3.zero).AddComponent<traps>();
        trap.objectsToActivate = new[] { Make("Arrow0"), Make("Arrow1") };
        On(trap);
        TrapsTrigger trigger = Body("Plate", new Vector3(10f, 0f), trigger: true).AddComponent<TrapsTrigger>();
        trigger.anim = trigger.gameObject.AddComponent<Animator>();
        AudioSource sfx = trigger.gameObject.AddComponent<AudioSource>();
        Inspect(trigger, "trapSFX", sfx);
        On(trigger);
        CameraShake shaker = Body("Shake", new Vector3(20f, 0f), trigger: true).AddComponent<CameraShake>();
        shaker.anim = shaker.gameObject.AddComponent<Animator>();
        On(shaker);
        PLATETRIGGER plate = Body("Plate1", new Vector3(30f, 0f)).AddComponent<PLATETRIGGER>();
        plate.CombatPanel1 = Make("PlatePanel");
        On(plate);

        GameObject player = On(Body("Player", new Vector3(0f, 5f), tag: "Player"));
        // A body without the Player tag next to the spikes, and the player at y = 5, must leave
        // every arrow inactive.
        On(Body("Box", new Vector3(0.3f, 0f)));
        Host.Step();
        Assert.DoesNotContain(trap.objectsToActivate, o => o.activeSelf);
        // The player then walks onto each trap in turn: the spikes at 0, the plate at 10, the
        // shake at 20 and the question plate at 30.
        foreach (float x in new[] { 0f, 10f, 20f, 30f })
        {
            player.transform.position = new Vector3(x, 0f);
            Host.Step();
        }
        // Under seed 1 the spikes activate exactly one of their two arrows.
        Assert.Single(trap.objectsToActivate, o => o.activeSelf);
        Assert.True(sfx.isPlaying && trigger.anim.GetBool("isActive"));
        Assert.True(shaker.anim.GetBool("isShaking"));
        Assert.True(plate.CombatPanel1.activeSelf);
        // Leaving the plate and stepping back on must not play the sound again.
        sfx.Stop();
        player.transform.position = new Vector3(10f, 5f);
        Host.Step();
        player.transform.position = new Vector3(10f, 0f);
        Host.Step();
        Assert.False(sfx.isPlaying);

        Global().maxHP = 30;
        trapquestion question = Add<trapquestion>("TrapQuestion");
        question.Playerhealthbar = Bar();
        question.question = Make("Question");
        question.Plate = Shown("Plate");
        question.gameObjects = new[] { Make("Door0"), Make("Door1"), Make("Door2") };
        On(question);
        Host.Step();
        // CorrectAnswer must show the question and hide the plate; SetActiveGameObject then
        // activates exactly one of the three doors.
        question.CorrectAnswer();
        Assert.True(question.question.activeSelf);
        Assert.False(question.Plate.activeSelf);
        question.SetActiveGameObject();
        Assert.Single(question.gameObjects, o => o.activeSelf);
        // Each wrong answer costs 20 of the shared maxHP. From 30 the first leaves 10 and keeps
        // scene 0; the second takes it to zero or below and loads index 7.
        question.WrongAnswer();
        Assert.Equal(10, GLOBALCONTROL.Instance.maxHP);
        Assert.Equal(10, question.Playerhealthbar.slider.value);
        Host.Step();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        question.WrongAnswer();
        Host.Step();
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
    }
}
