/*
 * Covers the quest flow: offer panels that accept or decline, NPCs that react to player distance,
 * dialogue components, the quest tab, objectives, riddles and timers, and the gates and doors that
 * open by quest state. Every test reads and writes the shared QUESTSTATUS fields, where confirming
 * writes 1 and declining writes 2. Each test then checks which GameObjects end up active and which
 * scene is loaded. Public fields are set directly, while fields of a type chosen at run time are
 * set by name through Inspect. Frames are advanced with Host.Step and time with Run, and each part
 * after Host.Reset builds its objects again.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class QuestTests : GameTest
{
    /// <summary>
    /// Each offer type is paired with the QUESTSTATUS field it writes; QUEST4TRIGGER writes
    /// quest5START.
    /// </summary>
    [Theory]
    [InlineData(typeof(QUESTTRIGGER), "quest1START")]
    [InlineData(typeof(QUEST2TRIGGER), "quest2START")]
    [InlineData(typeof(QUEST3TRIGGER), "quest3START")]
    [InlineData(typeof(QUEST4TRIGGER), "quest5START")]
    public void F1_QuestOffers_AcceptAndDeclineWriteTheirQuest(System.Type offer, string field)
    {
        // Both answers run on the same type: DECLINE must write 2 and Confirm must write 1. Each
        // pass follows Host.Reset and gets a fresh QUESTSTATUS.
        foreach (var (answer, value) in new[] { ("DECLINE", 2), ("Confirm", 1) })
        {
            Host.Reset();
            QUESTSTATUS quests = Quests();
            GameObject npc = Make("Offer");
            // The component type is only known at run time, so the generic AddComponent is closed
            // over it by reflection.
            var trigger = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(offer).Invoke(npc, null);
            Inspect(trigger, "QUESTPANEL", Shown("Panel"));
            Inspect(trigger, "QUESTICON", Shown("Icon"));
            // QUEST3TRIGGER also drives an inactive orcs object and QUEST4TRIGGER an active plate;
            // the other offers have no extra object.
            GameObject extra = offer == typeof(QUEST3TRIGGER) ? Make("orcs") : offer == typeof(QUEST4TRIGGER) ? Shown("plate") : null;
            if (extra != null) Inspect(trigger, extra.name, extra);
            // Only types that declare enemycount get one.
            if (offer.GetField("enemycount") != null) Inspect(trigger, "enemycount", 3);
            npc.SetActive(true);
            Host.Step();
            offer.GetMethod(answer).Invoke(trigger, null);
            Host.Step();
            Assert.Equal(value, (int)typeof(QUESTSTATUS).GetField(field).GetValue(quests));
            Assert.False(((GameObject)offer.GetField("QUESTPANEL").GetValue(trigger)).activeSelf);
            Assert.False(((GameObject)offer.GetField("QUESTICON").GetValue(trigger)).activeSelf);
            // XOR gives the expected state: orcs become active only on Confirm, while the plate is
            // hidden on Confirm and stays active on DECLINE.
            if (extra != null) Assert.Equal(answer == "Confirm" ^ extra.name == "plate", extra.activeSelf);
        }
    }

    [Fact]
    public void F1_TheOtherOffersSetTheirQuestsAndObjects()
    {
        Global();
        QUESTSTATUS quests = Quests();
        quest4trigfinish four = Add<quest4trigfinish>("Quest4");
        four.QUESTPANEL = Shown("Panel4");
        four.QUESTICON = Shown("Icon4");
        // DECLINE writes 2 to quest4FINISH rather than quest4START, and Confirm then writes 1 to
        // quest4START.
        On(four).DECLINE();
        Assert.Equal(2, quests.quest4FINISH);
        four.Confirm();
        Assert.Equal(1, quests.quest4START);

        quest6 six = Add<quest6>("Quest6");
        six.quest = Shown("Offer6");
        six.BOSS = Make("Boss");
        six.objective = Make("Objective6");
        six.triggerheal = Shown("Heal");
        On(six).comfirm();
        Assert.Equal(1, quests.quest6START);
        Assert.True(six.BOSS.activeSelf && six.objective.activeSelf && !six.quest.activeSelf && !six.triggerheal.activeSelf);

        subquest side = Add<subquest>("Subquest");
        side.entrance = Make("Entrance");
        side.trigger = Shown("SideTrigger");
        side.subqst = Shown("SidePanel");
        On(side).Confirm();
        Assert.Equal(1, quests.subquest);
        Assert.True(side.entrance.activeSelf && !side.trigger.activeSelf && !side.subqst.activeSelf);

        dungeon1obj start = Body("Dungeon1Obj", Vector3.zero).AddComponent<dungeon1obj>();
        start.CombatPanel1 = Make("Panel5");
        start.trigger = Shown("Trigger5");
        start.objective = Make("Objective5");
        start.triggerheal = Shown("Heal5");
        On(start);
        On(Body("Player", Vector3.zero));
        // The Dungeon1Obj and Player bodies overlap at the origin, so one step shows the combat
        // panel.
        Host.Step();
        Assert.True(start.CombatPanel1.activeSelf);
        start.Confirm();
        Assert.Equal(1, quests.quest5START);
        Assert.True(start.objective.activeSelf && !start.CombatPanel1.activeSelf && !start.trigger.activeSelf);

        dungeon1end end = Add<dungeon1end>("Dungeon1End");
        end.CombatPanel1 = Shown("EndPanel");
        On(end).Confirm();
        Assert.Equal(1, quests.quest5FINISH);
        Assert.False(end.CombatPanel1.activeSelf);

        GameObject holder = Shown("QuestGiver");
        triggerquest once = Add<triggerquest>("Trigger", holder);
        once.CombatPanel1 = Shown("OncePanel");
        once.questICON = Shown("OnceIcon");
        On(once).Confirm();
        Triggerquest1 first = Add<Triggerquest1>("Trigger1");
        first.CombatPanel1 = Shown("FirstPanel");
        first.trigger = Shown("FirstTrigger");
        first.questICON = Shown("FirstIcon");
        On(first).Confirm();
        Host.Step();
        // After the step the holder is gone together with its triggerquest. The panel fields can
        // still be read because a destroyed component's C# fields stay set.
        Assert.True(holder == null && once == null);
        Assert.False(once.CombatPanel1.activeSelf || once.questICON.activeSelf);
        Assert.False(first.CombatPanel1.activeSelf || first.trigger.activeSelf || first.questICON.activeSelf);

        totheupperlvl upper = Add<totheupperlvl>("Upper");
        upper.panel = Shown("UpperPanel");
        upper.Timer = Make("UpperTimer");
        On(upper).Confirm();
        Assert.True(upper.Timer.activeSelf && !upper.panel.activeSelf);

        // With quest4 cleared, Confirm on TimeAttackquest must do nothing: quest4FINISH stays 0
        // and scene 0 remains. Only once quest4START is 1 does Confirm show the quest, and the
        // next step finishes quest4 and loads build index 2.
        quests.quest4START = 0;
        quests.quest4FINISH = 0;
        TimeAttackquest attack = Add<TimeAttackquest>("TimeAttack");
        attack.quest = Make("Done");
        On(attack).Confirm();
        Host.Step();
        Assert.Equal(0, quests.quest4FINISH);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        quests.quest4START = 1;
        attack.Confirm();
        Assert.True(attack.quest.activeSelf);
        Host.Step();
        Assert.Equal(1, quests.quest4FINISH);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Creates an NPC of type T at (x, 0) aimed at the player. The optional questcomplete,
    /// randomdialogue and questicon objects are set only when T declares them, and only questicon
    /// starts active.
    /// </summary>
    static T Npc<T>(Transform player, float x) where T : MonoBehaviour, new()
    {
        T npc = Add<T>(typeof(T).Name);
        Inspect(npc, "target", player);
        Inspect(npc, "DIALOGUEPANEL", Make("Dialogue"));
        foreach (string part in new[] { "questcomplete", "randomdialogue", "questicon" })
            if (typeof(T).GetField(part) != null) Inspect(npc, part, part == "questicon" ? Shown(part) : Make(part));
        npc.transform.position = new Vector3(x, 0f);
        return On(npc);
    }

    [Fact]
    public void F2_Npcs_OfferDialogueAndFinishQuestsNearTheTarget()
    {
        Global();
        QUESTSTATUS quests = Quests();
        Transform player = Shown("Player").transform;
        // The player starts at x = 10, away from every NPC, so the first step opens no dialogue.
        player.position = new Vector3(10f, 0f);
        NPCINTERACTION npc = Npc<NPCINTERACTION>(player, 0f);
        NPC2INTERACTION npc2 = Npc<NPC2INTERACTION>(player, 20f);
        NPC3INTERACTION npc3 = Npc<NPC3INTERACTION>(player, 30f);
        Host.Step();

        // At 1.4 units the dialogue opens and at 1.6 it closes, so the range lies between the two.
        player.position = new Vector3(1.4f, 0f);
        Host.Step();
        Assert.True(npc.DIALOGUEPANEL.activeSelf && !npc.randomdialogue.activeSelf);
        // Random dialogue appears only once quest1 has started, and the quest icon is hidden.
        quests.quest1START = 1;
        Host.Step();
        Assert.True(npc.randomdialogue.activeSelf);
        Assert.False(npc.questicon.activeSelf);
        player.position = new Vector3(1.6f, 0f);
        Host.Step();
        Assert.False(npc.DIALOGUEPANEL.activeSelf || npc.randomdialogue.activeSelf);

        // Standing 1 unit from npc2 opens its dialogue and finishes quest1 with no other
        // condition.
        player.position = new Vector3(20f, 1f);
        Host.Step();
        Assert.True(npc2.DIALOGUEPANEL.activeSelf && npc2.questcomplete.activeSelf);
        Assert.Equal(1, quests.quest1FINISH);
        player.position = new Vector3(30f, 1f);
        Host.Step();
        Assert.False(npc2.DIALOGUEPANEL.activeSelf);
        Assert.True(npc3.DIALOGUEPANEL.activeSelf && !npc3.questcomplete.activeSelf);
        // npc3 opens its dialogue at once but finishes quest2 only after quest2START is 1.
        quests.quest2START = 1;
        Host.Step();
        Assert.Equal(1, quests.quest2FINISH);
        Assert.True(npc3.questcomplete.activeSelf);

        DUNGEON dungeon = Npc<DUNGEON>(player, 40f);
        plateinteraction plate = Npc<plateinteraction>(player, 50f);
        // DUNGEON finishes quest3 on reach alone, so the test clears quest3FINISH again before
        // checking the plate.
        player.position = new Vector3(40.4f, 0f);
        Host.Step();
        Assert.True(dungeon.DIALOGUEPANEL.activeSelf);
        Assert.Equal(1, quests.quest3FINISH);
        quests.quest3FINISH = 0;
        // The plate, 1.4 units away, shows its dialogue but completes quest3 only after
        // quest3START is set.
        player.position = new Vector3(51.4f, 0f);
        Host.Step();
        Assert.False(dungeon.DIALOGUEPANEL.activeSelf);
        Assert.True(plate.DIALOGUEPANEL.activeSelf && !plate.questcomplete.activeSelf);
        quests.quest3START = 1;
        Host.Step();
        Assert.Equal(1, quests.quest3FINISH);
        Assert.True(plate.questcomplete.activeSelf);

        // A plate spawned at 60 while the player is back at 10 must not finish quest3 even though
        // it has started, so the check depends on distance.
        quests.quest3FINISH = 0;
        player.position = new Vector3(10f, 0f);
        Npc<plateinteraction>(player, 60f);
        Host.Step();
        Assert.Equal(0, quests.quest3FINISH);
    }

    [Fact]
    public void F2_InteractableTogglesItsPanelWithEOnlyInRange()
    {
        interactable sign = Add<interactable>("Sign");
        sign.Target = Shown("Player").transform;
        // At 6 units the sign is out of range and E does nothing; at 5 units the prompt shows.
        sign.Target.position = new Vector3(6f, 0f);
        sign.panel = Make("Panel");
        sign.Eprompt = Make("Prompt");
        sign.minimap = Shown("Minimap");
        On(sign);
        Host.Press(KeyCode.E);
        Host.Step();
        Assert.False(sign.panel.activeSelf || sign.Eprompt.activeSelf);
        sign.Target.position = new Vector3(5f, 0f);
        Host.Step();
        Assert.True(sign.Eprompt.activeSelf);
        // Each E press toggles the panel, and the minimap is hidden while the panel is open.
        Host.Press(KeyCode.E);
        Host.Step();
        Assert.True(sign.panel.activeSelf && !sign.minimap.activeSelf);
        Host.Press(KeyCode.E);
        Host.Step();
        Assert.False(sign.panel.activeSelf);
        Assert.True(sign.minimap.activeSelf);
        // Walking to 7 units hides the prompt and logs the exit message.
        sign.Target.position = new Vector3(7f, 0f);
        Host.Step();
        Assert.False(sign.Eprompt.activeSelf);
        Assert.Equal("Player exited range", Host.Logs[^1]);
    }

    [Fact]
    public void F3_Dialogue_TypesStepsAndClosesEachConversation()
    {
        Global();
        QUESTSTATUS quests = Quests();
        // With TypingSpeed 0.1 the first frame shows one letter, 0.1 s later two, and by 0.6 s the
        // whole first sentence. The second sentence never appears.
        DIALOGUE typing = Add<DIALOGUE>("Typing");
        typing.textDisplay = typing.gameObject.AddComponent<TextMeshProUGUI>();
        typing.sentences = new[] { "Hi!", "Unused" };
        typing.TypingSpeed = 0.1f;
        On(typing);
        Host.Step();
        Assert.Equal("H", typing.textDisplay.text);
        Run(0.1f);
        Assert.Equal("Hi", typing.textDisplay.text);
        Run(0.5f);
        Assert.Equal("Hi!", typing.textDisplay.text);

        DIALOGUESYS sys = Add<DIALOGUESYS>("Guide");
        sys.currentDIALOGUE = Shown("Current");
        sys.nextDIALOGUE = Make("Next");
        sys.endDIALOGUE = Shown("End");
        sys.barrier = Shown("Barrier");
        sys.QUEST = Make("Quest1Offer");
        On(sys);
        // Space swaps the current dialogue for the next one and hides the end dialogue.
        Host.Press(KeyCode.Space);
        Host.Step();
        Assert.True(sys.nextDIALOGUE.activeSelf && !sys.currentDIALOGUE.activeSelf && !sys.endDIALOGUE.activeSelf);
        // The first endSentence lifts the barrier and shows the quest offer. Once quest1 has
        // started, a second call hides the offer.
        sys.endSentence();
        Assert.False(sys.barrier.activeSelf);
        Assert.True(sys.QUEST.activeSelf);
        quests.quest1START = 1;
        sys.endSentence();
        Assert.False(sys.QUEST.activeSelf);

        // Each component gets its own copy of the three lines through ToList, so advancing one
        // does not move the others.
        var lines = new List<string> { "one", "two", "three" };
        DIALOGUEnext next = Add<DIALOGUEnext>("Npc");
        next.dialogues = lines.ToList();
        next.dialogueText = Add<Text>("Line");
        foreach (string part in new[] { "QUESTPANEL", "NPCDIALOGUE", "questcomplete", "trapdoor", "NPC" }) Inspect(next, part, part == "QUESTPANEL" ? Make(part) : Shown(part));
        On(next);
        dialogueonly only = Add<dialogueonly>("Only");
        only.dialogues = lines.ToList();
        only.dialogueText = Add<Text>("OnlyLine");
        only.NPCDIALOGUE = Shown("OnlyDialogue");
        only.trapdoor = Shown("OnlyTrapdoor");
        On(only);
        trapdoordialogue trapdoor = Add<trapdoordialogue>("Trapdoor");
        trapdoor.dialogues = lines.ToList();
        trapdoor.dialogueText = Add<Text>("TrapLine");
        foreach (string part in new[] { "QUESTPANEL", "NPCDIALOGUE", "questcomplete", "trapdoor" }) Inspect(trapdoor, part, part == "QUESTPANEL" ? Make(part) : Shown(part));
        On(trapdoor);
        RNDMDIALOGUE chat = Add<RNDMDIALOGUE>("Chat");
        chat.dialogues = lines.ToList();
        chat.dialogueText = Add<Text>("ChatLine");
        chat.back = Shown("ChatBack");
        On(chat);
        // After the first step every component shows its first line, and quest1FINISH has been set
        // to 1.
        Host.Step();
        Assert.Equal(1, quests.quest1FINISH);
        Assert.True(new[] { next.dialogueText, only.dialogueText, trapdoor.dialogueText, chat.dialogueText }.All(t => t.text == "one"));
        // One ContinueDialogue turns DIALOGUEnext's text blue and moves dialogueonly to its second
        // line.
        next.ContinueDialogue();
        only.ContinueDialogue();
        Assert.Equal(Color.blue, next.dialogueText.color);
        Assert.Equal("two", only.dialogueText.text);
        // Two more calls here and three on the others run every component past its third and last
        // line, where each closes. DIALOGUEnext shows its quest panel and hides the NPC.
        // trapdoordialogue shows its panel, hides the trapdoor and starts quest4. RNDMDIALOGUE
        // hides its back object.
        for (int i = 0; i < 2; i++)
        {
            next.ContinueDialogue();
            only.ContinueDialogue();
        }
        for (int i = 0; i < 3; i++)
        {
            trapdoor.ContinueDialogue();
            chat.ContinueDialogue();
        }
        Assert.True(next.QUESTPANEL.activeSelf && !next.NPCDIALOGUE.activeSelf && !next.NPC.activeSelf);
        Assert.False(only.NPCDIALOGUE.activeSelf || only.trapdoor.activeSelf);
        Assert.True(trapdoor.QUESTPANEL.activeSelf && !trapdoor.trapdoor.activeSelf);
        Assert.Equal(1, quests.quest4START);
        Assert.False(chat.back.activeSelf);
    }

    [Fact]
    public void F3_EndingDialogue_RunsOnItsClockAndBackToMenu()
    {
        // Ending is a trigger body overlapping the Player at the origin, and that contact starts
        // the ending clock.
        EndingDialogue ending = Body("Ending", Vector3.zero, trigger: true).AddComponent<EndingDialogue>();
        ending.endingDialogue = Make("Dialogue");
        ending.tFP = Make("Thanks");
        ending.menu = Make("Menu");
        ending.controller = Shown("Controller");
        ending.cam = ending.gameObject.AddComponent<Animator>();
        ending.panel = Add<Animator>("Fade");
        On(ending);
        On(Body("Player", Vector3.zero));
        Host.Step();
        // The dialogue is still hidden at 2.9 s and shown by 3.1 s.
        Run(2.9f);
        Assert.False(ending.endingDialogue.activeSelf);
        Run(0.2f);
        Assert.True(ending.endingDialogue.activeSelf);
        // ThanksForPlaying sets the zoom and Fade animator flags. The thanks screen appears within
        // 5.1 s, and the menu appears 7 s after that with the controller hidden.
        ending.ThanksForPlaying();
        Assert.True(ending.cam.GetBool("zoom") && ending.panel.GetBool("Fade"));
        Run(5.1f);
        Assert.True(ending.tFP.activeSelf && !ending.menu.activeSelf);
        Run(7f);
        Assert.True(ending.menu.activeSelf && !ending.controller.activeSelf);
        // BackToMenu loads the scene named TitleS2.
        ending.BackToMenu();
        Host.Step();
        Assert.Equal("TitleS2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void F4_QuestTab_ShowsTheEarliestOpenQuest()
    {
        QUESTSTATUS quests = Quests();
        QUESTTAB tab = Add<QUESTTAB>("QuestTab");
        foreach (string part in new[] { "quest1Panel", "quest2Panel", "quest3Panel", "subquestPanel", "nonQuestPanel" }) Inspect(tab, part, Make(part));
        foreach (string part in new[] { "quest1BUTTON", "quest2BUTTON", "quest3BUTTON" }) Inspect(tab, part, Shown(part));
        On(tab);
        GameObject[] panels = { tab.quest1Panel, tab.quest2Panel, tab.quest3Panel, tab.subquestPanel, tab.nonQuestPanel };
        // Presses Tab and advances one frame, which toggles the tab open or shut.
        void Tab()
        {
            Host.Press(KeyCode.Tab);
            Host.Step();
        }
        // Opens the tab and checks that only the given panel is active, then closes it and checks
        // that every panel is hidden.
        void Expect(GameObject panel)
        {
            Tab();
            Assert.Equal(panels.Select(p => p == panel), panels.Select(p => p.activeSelf));
            Tab();
            Assert.DoesNotContain(panels, p => p.activeSelf);
        }
        // With nothing started the non-quest panel shows. subquest then takes over, and quest1
        // takes precedence over subquest. Each later quest shows only after the previous one has
        // finished.
        Expect(tab.nonQuestPanel);
        quests.subquest = 1;
        Expect(tab.subquestPanel);
        quests.quest1START = 1;
        Expect(tab.quest1Panel);
        // Opening a quest's panel hides that quest's button.
        Assert.False(tab.quest1BUTTON.activeSelf);
        quests.quest1FINISH = 1;
        quests.quest2START = 1;
        Expect(tab.quest2Panel);
        quests.quest2FINISH = 1;
        quests.quest3START = 1;
        Expect(tab.quest3Panel);
        Assert.False(tab.quest3BUTTON.activeSelf);
    }

    [Fact]
    public void F5_Objectives_KillsKeyAndTheFinalQuest()
    {
        Global();
        QUESTSTATUS quests = Quests();
        // Texts and objects are handed to the board by field name.
        status board = Add<status>("Status");
        foreach (string text in new[] { "key", "FIND", "enemykill", "enemyprompt", "enemytotal", "enemy" }) Inspect(board, text, Add<Text>(text));
        foreach (string part in new[] { "finalhiddenquest", "Timer", "FIRSTRIDDLE", "riddleObjective" }) Inspect(board, part, Make(part));
        board.currentObjective = Shown("Objective");
        board.Enemies = new[] { Shown("Orc1"), Shown("Orc2") };
        On(board);
        enemydungeonstats stats = Add<enemydungeonstats>("Stats");
        stats.objective = Add<Text>("Defeated");
        On(stats);
        keyfound key = Body("Key", new Vector3(5f, 0f), trigger: true).AddComponent<keyfound>();
        key.E = Make("EPrompt");
        key.Key = Shown("KeySprite");
        On(key);
        keyfound second = Body("Key2", new Vector3(-5f, 0f), trigger: true).AddComponent<keyfound>();
        second.E = Make("EPrompt2");
        second.Key = Shown("KeySprite2");
        On(second);
        // The player begins at the origin, 5 units from either key.
        GameObject player = On(Body("Player", Vector3.zero, tag: "Player"));
        Host.Step();
        // The key label is red until a key is held, and the defeat label mirrors the static
        // enemiesDefeated counter.
        Assert.Equal(Color.red, board.key.color);
        Assert.Equal(enemydungeonstats.enemiesDefeated.ToString(), stats.objective.text);

        // E pressed away from any key picks nothing up.
        Host.Press(KeyCode.E);
        Host.Step();
        Assert.Equal(0, GLOBALCONTROL.Instance.key);
        player.transform.position = new Vector3(5f, 0f);
        Host.Step();
        Assert.True(key.E.activeSelf);
        // Next to the key, E raises key to 1 and hides both prompt and sprite; the label turns
        // green on the following frame.
        Host.Press(KeyCode.E);
        Host.Step();
        Assert.Equal(1, GLOBALCONTROL.Instance.key);
        Assert.False(key.E.activeSelf || key.Key.activeSelf);
        Host.Step();
        Assert.Equal(Color.green, board.key.color);
        // The final quest stays hidden until an enemy is defeated.
        Assert.False(board.finalhiddenquest.activeSelf);

        // Reporting one defeat through EnemyTracker sets the enemy label to 1 and reveals the
        // final quest.
        On(Add<EnemyTracker>("GameMaster")).Add_DefeatedEnemy();
        Host.Step();
        Assert.Equal("1", board.enemy.text);
        Assert.Equal(enemydungeonstats.enemiesDefeated.ToString(), stats.objective.text);
        Assert.True(board.finalhiddenquest.activeSelf);
        // Confirm hides every enemy, starts the riddle, timer and riddle objective, and finishes
        // quest5. The next frame hides the final quest.
        board.Confirm();
        Assert.True(board.Enemies.All(e => !e.activeSelf));
        Assert.True(board.FIRSTRIDDLE.activeSelf && board.Timer.activeSelf && board.riddleObjective.activeSelf);
        Assert.Equal(1, quests.quest5FINISH);
        Host.Step();
        Assert.False(board.finalhiddenquest.activeSelf);

        // Picking up the second key raises the count to 2, so keys accumulate.
        player.transform.position = new Vector3(-5f, 0f);
        Host.Step();
        Host.Press(KeyCode.E);
        Host.Step();
        Assert.Equal(2, GLOBALCONTROL.Instance.key);
    }

    [Fact]
    public void F5_Riddles_ThreeRightOpenTheWayAndTheClockRunsOut()
    {
        time clock = Add<time>("Clock");
        clock.timerText = Add<Text>("ClockText");
        // Starting from 45 s, 0.9 s later leaves 44.1, shown as 00:44.
        clock.startingTime = 45f;
        On(clock);
        RiddleManager manager = Add<RiddleManager>("Riddles");
        manager.targetGameObject = Shown("Door");
        BoxCollider2D door = manager.targetGameObject.AddComponent<BoxCollider2D>();
        manager.activateGameObject = Make("Way");
        On(manager);
        RIDDLE riddle = Add<RIDDLE>("Riddle");
        riddle.time = clock;
        riddle.riddleManager = manager;
        riddle.clue = Make("Clue");
        riddle.panel = Shown("RiddlePanel");
        riddle.prompt = Shown("Prompt");
        riddle.eprompt = Shown("EPrompt");
        On(riddle);
        exit next = Add<exit>("Exit");
        next.HintPanel = Shown("Hint");
        next.currentriddle = Shown("Riddle1");
        next.nextriddle = Make("Riddle2");
        On(next);
        Run(0.9f);
        Assert.Equal("00:44", clock.timerText.text);

        // The fall from 00:44 to 00:23 over one second shows that Wrong takes about 20 s off the
        // clock.
        riddle.Wrong();
        Run(1f);
        Assert.Equal("00:23", clock.timerText.text);
        // CheckButton(false) leaves the clue hidden; Correct shows it and closes the panel and
        // prompt.
        riddle.CheckButton(false);
        Assert.False(riddle.clue.activeSelf);
        riddle.Correct();
        Assert.True(riddle.clue.activeSelf && !riddle.panel.activeSelf && !riddle.prompt.activeSelf);
        next.ButtonClick();
        Assert.True(next.nextriddle.activeSelf && !next.currentriddle.activeSelf && !next.HintPanel.activeSelf);
        // Riddles one and three alone leave the door collider enabled. Only with all three does
        // the manager disable it and activate the way.
        riddle.SetRiddleOneTrue();
        riddle.SetRiddleThreeTrue();
        Host.Step();
        Assert.True(door.enabled);
        riddle.SetRiddleTwoTrue();
        Host.Step();
        Assert.False(door.enabled);
        Assert.True(manager.activateGameObject.activeSelf);

        // About 0.1 s remains after 23 s, so the scene is unchanged. 0.2 s more runs the clock out
        // and loads build index 7.
        Run(23f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Run(0.2f);
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);

        Host.Reset();
        countdownttimer countdown = Add<countdownttimer>("Countdown");
        Text shown = countdown.gameObject.AddComponent<Text>();
        Inspect(countdown, "Timer", shown);
        On(countdown);
        // The countdown reads 299 after one second, so it starts from 300. The text is parsed with
        // the invariant culture so the decimal point does not depend on the machine locale.
        Run(1f);
        Assert.Equal(299f, float.Parse(shown.text, System.Globalization.CultureInfo.InvariantCulture), 2);
    }

    [Fact]
    public void F6_Gates_OpenByQuestState()
    {
        QUESTSTATUS quests = Quests();
        entrance gate = Body("Entrance", Vector3.zero).AddComponent<entrance>();
        gate.warning = Make("Warning");
        gate.block = Shown("Block");
        On(gate);
        // The player starts 5 units above the gate, so walking onto it is a fresh contact.
        GameObject player = On(Body("Player", new Vector3(0f, 5f), tag: "Player"));
        Host.Step();
        player.transform.position = Vector3.zero;
        Host.Step();
        // Touching the gate with no quest done shows the warning and keeps the block; leaving
        // hides the warning again.
        Assert.True(gate.warning.activeSelf && gate.block.activeSelf);
        player.transform.position = new Vector3(0f, 5f);
        Host.Step();
        Assert.False(gate.warning.activeSelf);

        // With quest4 finished the road trigger appears and the second entrance drops its block
        // and warning on contact. The library stays hidden until quest3 has both started and
        // finished.
        quests.quest4FINISH = 1;
        questtodungeon road = Body("Road", new Vector3(20f, 0f), trigger: true).AddComponent<questtodungeon>();
        road.todungeon = Make("ToDungeonPanel");
        road.trigger = Make("RoadTrigger");
        On(road);
        libraryaccess library = Add<libraryaccess>("Library");
        library.librarystuff = Shown("Books");
        On(library);
        entrance open = Body("Entrance2", new Vector3(10f, 0f)).AddComponent<entrance>();
        open.warning = Make("Warning2");
        open.block = Shown("Block2");
        On(open);
        Host.Step();
        Assert.True(road.trigger.activeSelf);
        Assert.False(library.librarystuff.activeSelf);
        player.transform.position = new Vector3(10f, 0f);
        Host.Step();
        Assert.False(open.block.activeSelf || open.warning.activeSelf);
        // Entering the road trigger shows the panel to the dungeon.
        player.transform.position = new Vector3(20f, 0f);
        Host.Step();
        Assert.True(road.todungeon.activeSelf);
        quests.quest3START = quests.quest3FINISH = 1;
        Host.Step();
        Assert.True(library.librarystuff.activeSelf);

        DerivativesAccess access = Body("Derivatives", new Vector3(30f, 0f), trigger: true).AddComponent<DerivativesAccess>();
        access.panelUi = Make("DerivativesPanel");
        On(access);
        // The derivatives panel opens between 0.4 s and 0.6 s after the player enters.
        player.transform.position = new Vector3(30f, 0f);
        Host.Step();
        Run(0.4f);
        Assert.False(access.panelUi.activeSelf);
        Run(0.2f);
        Assert.True(access.panelUi.activeSelf);
    }

    [Fact]
    public void F6_DungeonAndTrainingDoorsWarnUntilTheirQuestStarted()
    {
        QUESTSTATUS quests = Quests();
        ToDungeon down = Body("ToDungeon", Vector3.zero, trigger: true).AddComponent<ToDungeon>();
        down.transition = down.gameObject.AddComponent<Animator>();
        down.warning = Make("Warning");
        On(down);
        TRAININGGROUNDS grounds = Body("Grounds", new Vector3(10f, 0f), trigger: true).AddComponent<TRAININGGROUNDS>();
        grounds.transition = grounds.gameObject.AddComponent<Animator>();
        grounds.warning = Make("GroundsWarning");
        On(grounds);
        GameObject player = On(Body("Player", new Vector3(0f, 5f)));
        Host.Step();
        // The player steps onto each door and back off. With neither quest started each door only
        // shows its warning, which back() then hides.
        foreach (Vector3 at in new[] { Vector3.zero, new Vector3(0f, 5f), new Vector3(10f, 0f), new Vector3(0f, 5f) })
        {
            player.transform.position = at;
            Host.Step();
        }
        Assert.True(down.warning.activeSelf && grounds.warning.activeSelf);
        down.back();
        grounds.back();
        Assert.False(down.warning.activeSelf || grounds.warning.activeSelf);

        // After quest4 starts the player steps back onto the dungeon door, which sets the Start
        // animator flag and one second later loads DungeonNumberTwo.
        quests.quest4START = 1;
        Host.Step();
        player.transform.position = Vector3.zero;
        Host.Step();
        Assert.True(down.transition.GetBool("Start"));
        Run(1f);
        Assert.Equal("DungeonNumberTwo", SceneManager.GetActiveScene().name);

        // In a fresh setup with quest3 started, a player already on the training grounds is sent
        // to TRAININGGROUND within 1.1 s.
        Host.Reset();
        Quests().quest3START = 1;
        grounds = Body("Grounds", Vector3.zero, trigger: true).AddComponent<TRAININGGROUNDS>();
        grounds.transition = grounds.gameObject.AddComponent<Animator>();
        On(grounds);
        On(Body("Player", Vector3.zero));
        Run(1.1f);
        Assert.Equal("TRAININGGROUND", SceneManager.GetActiveScene().name);
    }
}
