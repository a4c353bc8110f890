/*
 * Drives each skill, audio, light and video script on its own: fields are wired on inactive
 * objects, the object is switched on, and button clicks, key and mouse presses and Run then
 * advance the script. Timings are pinned by checking just before and just after a boundary, for
 * example 4.9 and 5.1 seconds for a five-second effect. In this way each test brackets both an
 * effect's duration and a cooldown measured from the moment of use.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class SkillTests : GameTest
{
    [Fact]
    public void E1_Reveal_ColoursTheAnswerTakesHealthThenCoolsDown()
    {
        // GLOBALCONTROL must exist first, since the reveal's cost is read back from
        // GLOBALCONTROL.Instance.maxHP.
        Global();
        RevealSkill reveal = Add<RevealSkill>("Reveal");
        reveal.correctAnswer = Add<Image>("Answer");
        reveal.correctAnswer.color = Color.black;
        reveal.RevealButton = reveal.gameObject.AddComponent<Image>();
        reveal.revealButton = reveal.gameObject.AddComponent<Button>();
        reveal.PlayerHealthBar = Bar();
        reveal.revealColor = Color.green;
        reveal.skillrevealColor = Color.gray;
        On(reveal);
        Host.Step();
        // The first use colours the answer, greys the button and is expected to leave both maxHP
        // and the bar at 70.
        reveal.revealButton.onClick.Invoke();
        Assert.Equal(Color.green, reveal.correctAnswer.color);
        Assert.Equal(Color.gray, reveal.RevealButton.color);
        Assert.Equal(70, GLOBALCONTROL.Instance.maxHP);
        Assert.Equal(70f, reveal.PlayerHealthBar.slider.value);
        // At 1.9 s the skill is still cooling, so a second click costs nothing; by 2.1 s the
        // answer is black again.
        Run(1.9f);
        reveal.revealButton.onClick.Invoke();
        Assert.Equal(70, GLOBALCONTROL.Instance.maxHP);
        Run(0.2f);
        Assert.Equal(Color.black, reveal.correctAnswer.color);
        // At 6.9 s a click still does nothing and at 7.2 s the button is white, so the cooldown
        // ends in between; the next use takes maxHP from 70 to 40.
        Run(4.8f);
        reveal.revealButton.onClick.Invoke();
        Assert.Equal(Color.black, reveal.correctAnswer.color);
        Run(0.3f);
        Assert.Equal(Color.white, reveal.RevealButton.color);
        reveal.revealButton.onClick.Invoke();
        Assert.Equal(40, GLOBALCONTROL.Instance.maxHP);
        Run(7.1f);
    }

    [Fact]
    public void E2_Hint_ShowsThePanelForFiveSecondsThenCoolsDown()
    {
        HintSkill hint = Add<HintSkill>("Hint");
        hint.HintPanel = Shown("HintPanel");
        hint.RevealButton = hint.gameObject.AddComponent<Image>();
        hint.revealButton = hint.gameObject.AddComponent<Button>();
        On(hint);
        // Start hides the panel even though Shown created it active.
        Host.Step();
        Assert.False(hint.HintPanel.activeSelf);
        hint.revealButton.onClick.Invoke();
        Assert.True(hint.HintPanel.activeSelf);
        // Shown at 4.9 s and hidden at 5.1 s, so the hint lasts five seconds.
        Run(4.9f);
        Assert.True(hint.HintPanel.activeSelf);
        Run(0.2f);
        Assert.False(hint.HintPanel.activeSelf);
        // At 14.9 s after the click a press is ignored and the button is grey; at 15.2 s the
        // button is white and a press works again.
        Run(9.8f);
        hint.revealButton.onClick.Invoke();
        Assert.False(hint.HintPanel.activeSelf);
        Assert.Equal(Color.gray, hint.RevealButton.color);
        Run(0.3f);
        Assert.Equal(Color.white, hint.RevealButton.color);
        hint.revealButton.onClick.Invoke();
        Assert.True(hint.HintPanel.activeSelf);
        Run(15.1f);
    }

    [Fact]
    public void E3_Phase_IgnoresNearEnemiesForTwoSecondsWithATenSecondCooldown()
    {
        // Both colliders have radius 0.1 and the enemy starts 0.8 away, so they do not touch until
        // the enemy is moved onto the player.
        PhaseSkill phase = Make("Player", tag: "Player").AddComponent<PhaseSkill>();
        phase.gameObject.AddComponent<SpriteRenderer>().color = Color.blue;
        phase.gameObject.AddComponent<Rigidbody2D>();
        phase.gameObject.AddComponent<CircleCollider2D>().radius = 0.1f;
        On(phase);
        PLATETRIGGER enemy = Make("Orc", tag: "Enemy").AddComponent<PLATETRIGGER>();
        enemy.gameObject.AddComponent<CircleCollider2D>().radius = 0.1f;
        // The combat panel starts inactive; its opening is how contact with the enemy shows.
        enemy.CombatPanel1 = Make("CombatPanel1");
        On(enemy).transform.position = new Vector3(0.8f, 0f);
        Host.Step();
        Host.Press(KeyCode.Space);
        Host.Step();
        SpriteRenderer sprite = phase.GetComponent<SpriteRenderer>();
        Assert.Equal(Color.gray, sprite.color);
        enemy.transform.position = Vector3.zero;
        // While overlapping, the panel stays shut at 1.9 s; by 2.1 s the phase is over, the sprite
        // is blue again and the overlap opens the panel.
        Run(1.9f);
        Assert.False(enemy.CombatPanel1.activeSelf);
        Run(0.2f);
        Assert.Equal(Color.blue, sprite.color);
        Assert.True(enemy.CombatPanel1.activeSelf);

        // Moved apart so the later presses test only the cooldown: Space about 7.1 s after the
        // first press is ignored, and at 10.1 s it phases again.
        enemy.transform.position = new Vector3(0.8f, 0f);
        Run(5f);
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.Equal(Color.blue, sprite.color);
        Run(3f);
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.Equal(Color.gray, sprite.color);
    }

    [Fact]
    public void E4_EnemyMarks_CircleEveryEnemyForFiveSecondsOncePerTwenty()
    {
        GameObject[] orcs = Enumerable.Range(0, 2).Select(i => Shown("Orc" + i)).ToArray();
        // These orcs are tagged "enemy" in lower case, unlike the "Enemy" tag in the phase test.
        foreach (GameObject orc in orcs) orc.tag = "enemy";
        orcs[1].transform.position = new Vector3(3f, 1f);
        ENEMYAGGRO aggro = On(Add<ENEMYAGGRO>("Aggro"));
        // activate followed by a frame with no left-mouse press marks nothing and leaves enemies
        // empty.
        aggro.activate();
        Host.Step();
        Assert.Empty(aggro.enemies);
        Host.PressMouse(0);
        aggro.activate();
        Host.Step();
        // Each mark is a "Circle(Clone)" child placed at its enemy's position, one per tagged orc.
        Transform circle = orcs[1].transform.Find("Circle(Clone)");
        Assert.Equal(new Vector3(3f, 1f), circle.position);
        Assert.Equal(2, aggro.enemies.Length);
        Assert.NotNull(orcs[0].transform.Find("Circle(Clone)"));
        // Marks last five seconds: present at 4.9 s and all removed by 5.1 s.
        Run(4.9f);
        Assert.NotNull(orcs[0].transform.Find("Circle(Clone)"));
        Run(0.2f);
        Assert.True(orcs.All(o => o.transform.childCount == 0));
        // At 15.1 s from the first use a press adds nothing; at 20.1 s it marks again, so the
        // cooldown is twenty seconds.
        Run(10f);
        Host.PressMouse(0);
        aggro.activate();
        Host.Step();
        Assert.Equal(0, orcs[0].transform.childCount);
        Run(5f);
        Host.PressMouse(0);
        aggro.activate();
        Host.Step();
        Assert.Equal(1, orcs[0].transform.childCount);
        // AddEnemyToList appends without checking for duplicates, so orcs[0] ends up listed twice.
        aggro.AddEnemyToList(orcs[0]);
        Assert.Equal(new[] { orcs[0], orcs[1], orcs[0] }, aggro.enemies);

        // With a destroyed enemy still in the list, the other enemy's mark is cleared after five
        // seconds and placed again once the next cooldown ends.
        Object.Destroy(orcs[0]);
        Run(5f);
        Assert.Equal(0, orcs[1].transform.childCount);
        Run(15.1f);
        Host.PressMouse(0);
        aggro.activate();
        Host.Step();
        Assert.Equal(1, orcs[1].transform.childCount);
    }

    [Fact]
    public void E5_UnlocksAndCooldowns_ShowUnlockedSkillsAndTimeTheReveal()
    {
        Global();
        skillchecker checker = Add<skillchecker>("Skills");
        checker.revealSkill = Shown("RevealButton");
        checker.hintSkill = Shown("HintButton");
        On(checker);
        Host.Step();
        // skillchecker shows each button only while its GLOBALCONTROL flag is set, and it rechecks
        // the flags every frame.
        Assert.False(checker.revealSkill.activeSelf || checker.hintSkill.activeSelf);
        GLOBALCONTROL.Instance.hintSkill = true;
        Host.Step();
        Assert.True(checker.hintSkill.activeSelf && !checker.revealSkill.activeSelf);
        GLOBALCONTROL.Instance.revealSkill = true;
        Host.Step();
        Assert.True(checker.hintSkill.activeSelf && checker.revealSkill.activeSelf);

        TimerManager timers = On(Add<TimerManager>("Timers"));
        Run(29.1f);
        Assert.True(timers.CanUseRevealSkill(0));
        // A cooldown on index 0 leaves index 1 usable and lasts 30 seconds: still blocked at 29.9
        // s and free at 30.1 s.
        timers.StartCooldown(0);
        Assert.False(timers.CanUseRevealSkill(0));
        Assert.True(timers.CanUseRevealSkill(1));
        Run(29.9f);
        Assert.False(timers.CanUseRevealSkill(0));
        Run(0.2f);
        Assert.True(timers.CanUseRevealSkill(0));
    }

    [Fact]
    public void G1_Music_CombatClipWhileAQuestionShowsAndRedLights()
    {
        AudioClip background = new AudioClip(), combat = new AudioClip(), danger = new AudioClip();
        audiocontroller music = Add<audiocontroller>("Music");
        music.audioSource = music.gameObject.AddComponent<AudioSource>();
        music.bgAudioClip = background;
        music.combatSceneAudioClip = combat;
        music.questionGameObjects = new[] { Make("Question1"), Make("Question2") };
        On(music);
        // With no question object active, the background clip plays on loop.
        Host.Step();
        Assert.Same(background, music.audioSource.clip);
        Assert.True(music.audioSource.isPlaying && music.audioSource.loop);
        // Any active question object switches to the combat clip; once none is active the
        // background clip returns with loop off.
        music.questionGameObjects[1].SetActive(true);
        Host.Step();
        Assert.Same(combat, music.audioSource.clip);
        music.questionGameObjects[1].SetActive(false);
        Host.Step();
        Assert.Same(background, music.audioSource.clip);
        Assert.False(music.audioSource.loop);

        LIGHTCONTROL lights = Add<LIGHTCONTROL>("Lights");
        lights.lights = new[] { Add<Light2D>("Torch"), Add<Light2D>("Lamp") };
        lights.globalLight = Add<Light2D>("Global");
        lights.globalLight.color = Color.blue;
        lights.audioSource = lights.gameObject.AddComponent<AudioSource>();
        lights.backgroundMusic = background;
        lights.dangermusic = danger;
        // TurnLightsRed is expected to redden only the listed lights, leave the global light blue
        // and loop the background clip; ResetLights whites every light including the global one
        // and plays the danger clip.
        On(lights).TurnLightsRed();
        Assert.True(lights.lights.All(l => l.color == Color.red));
        Assert.Equal(Color.blue, lights.globalLight.color);
        Assert.Same(background, lights.audioSource.clip);
        Assert.True(lights.audioSource.loop && lights.audioSource.isPlaying);
        lights.ResetLights();
        Assert.True(lights.lights.Append(lights.globalLight).All(l => l.color == Color.white));
        Assert.Same(danger, lights.audioSource.clip);
        Assert.True(lights.audioSource.isPlaying);
    }

    [Fact]
    public void G2_Mute_TogglesFlipTheirSourcesAndTheScriptSwitch()
    {
        MUTEAUDIO mute = Add<MUTEAUDIO>("Settings");
        mute.muteToggle = Add<Toggle>("Sound");
        mute.disableToggle = Add<Toggle>("Music");
        mute.audioSource = Add<AudioSource>("Effects");
        mute.audioSource1 = Add<AudioSource>("Track");
        mute.scriptToDisable = On(Add<circlescaler>("Pulse"));
        On(mute);
        Host.Step();
        // Each toggle sets its own source's mute to the opposite of isOn: the sound toggle drives
        // only the effects source and the music toggle only the track.
        mute.muteToggle.isOn = false;
        Assert.True(mute.audioSource.mute);
        Assert.False(mute.audioSource1.mute);
        mute.disableToggle.isOn = false;
        mute.muteToggle.isOn = true;
        Assert.False(mute.audioSource.mute);
        Assert.True(mute.audioSource1.mute);
        // ToggleScriptComponent flips the circlescaler's enabled state; while it is disabled, a
        // frame leaves its scale untouched.
        mute.ToggleScriptComponent();
        Assert.False(mute.scriptToDisable.enabled);
        Vector3 scale = mute.scriptToDisable.transform.localScale;
        Host.Step();
        Assert.Equal(scale, mute.scriptToDisable.transform.localScale);
        mute.ToggleScriptComponent();
        Assert.True(mute.scriptToDisable.enabled);
    }

    [Fact]
    public void G3_Video_PlaysAndPausesWithTheButtonSprite()
    {
        PauseResume control = Add<PauseResume>("Video");
        VideoPlayer video = control.gameObject.AddComponent<VideoPlayer>();
        control.button = Add<Button>("Button");
        control.button.gameObject.AddComponent<Image>();
        control.play = new Sprite();
        control.pause = new Sprite();
        On(control);
        Host.Step();
        // ChangeState alternates between play and pause, showing the pause sprite while playing
        // and the play sprite while paused.
        control.ChangeState();
        Assert.True(video.isPlaying);
        Assert.Same(control.pause, control.button.image.sprite);
        control.ChangeState();
        Assert.False(video.isPlaying);
        Assert.Same(control.play, control.button.image.sprite);
    }
}
