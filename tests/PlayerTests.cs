/*
 * Exercises the player-side behaviours one at a time: movement, the mouse cursor, the follow
 * camera, quest arrows, position saving, the progress file and screen effects. Each test builds
 * its objects through the GameTest helpers and sets input or fields. It then advances frames with
 * Host.Step or simulated time with Run, and checks transforms, active flags, colours or the loaded
 * scene. The progress test points HOME at a throwaway folder and restores it in a finally block,
 * so the real Documents folder is never written.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : GameTest
{
    /// <summary>
    /// Builds a camera tagged MainCamera at the given position, so components that look up the main
    /// camera by that tag find this one.
    /// </summary>
    static Camera MainCamera(Vector3 position)
    {
        Camera cam = Add<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.transform.position = position;
        return On(cam);
    }

    [Fact]
    public void B1_Move_DiagonalIsNotFaster()
    {
        PlayerIconMovement move = Add<PlayerIconMovement>("Player");
        move.gameObject.AddComponent<Rigidbody2D>();
        move.speed = 5f;
        On(move);
        Host.SetAxis("Horizontal", 1f);
        Host.SetAxis("Vertical", 1f);
        Host.Step();
        // With both axes at 1 and speed 5, one second must cover 5 units rather than 5·√2 ≈ 7.07,
        // so diagonal input is normalised; equal x and y confirm a 45° heading.
        Run(1f);
        Vector3 p = move.transform.position;
        Assert.Equal(5f, p.magnitude, 2);
        Assert.Equal(p.x, p.y, 4);
    }

    [Fact]
    public void B2_Cursor_FollowsTheMouseOnThePlane()
    {
        MainCamera(new Vector3(1f, 0f, -10f));
        Cursory cursor = Add<Cursory>("Cursor");
        cursor.gameObject.AddComponent<SpriteRenderer>();
        On(cursor);
        SpriteMaskCursor mask = On(Add<SpriteMaskCursor>("Mask"));
        Host.SetMousePosition(new Vector3(600f, 450f, 0f));
        Host.Step();
        Assert.False(Cursor.visible);
        // The expected x is the camera's x of 1 plus 200/60, and z is 0 because the cursor is
        // flattened onto the 2D plane whatever depth the camera sits at; the mask must sit exactly
        // on the cursor.
        Assert.Equal(new Vector3(1f + 200f / 60f, 2.5f, 0f), cursor.transform.position);
        Assert.Equal(cursor.transform.position, mask.transform.position);
    }

    [Fact]
    public void B3_Camera_FocusesTheNearEnemyThenReturnsToThePlayer()
    {
        Transform player = Shown("Player").transform;
        player.position = new Vector3(0f, -2f);
        Transform enemy = Shown("Enemy").transform;
        enemy.position = new Vector3(20f, 0f);
        CameraController cam = Add<CameraController>("Camera");
        cam.player = player;
        cam.enemy = enemy;
        cam.smoothTime = 1f;
        On(cam);
        // With the enemy 20 units away the camera stays on the player: after one second of
        // smoothing, y is below -1 and x is still near 0.
        Run(1f);
        Assert.True(cam.transform.position.y < -1f && Math.Abs(cam.transform.position.x) < 0.01f);

        // Moving the enemy to 3 units away pulls the camera toward it, so x passes 1.5 within a
        // second.
        enemy.position = new Vector3(3f, 0f);
        Run(1f);
        float x = cam.transform.position.x;
        Assert.True(x > 1.5f);

        // Once the player walks off to x = 40 the camera leaves the enemy and follows, passing x =
        // 5 within 1.5 s.
        player.position = new Vector3(40f, -2f);
        Run(1.5f);
        Assert.True(cam.transform.position.x > 5f);
    }

    [Fact]
    public void B4_QuestArrows_TurnToTheTargetAndPinToTheEdge()
    {
        MainCamera(new Vector3(0f, 0f, -10f));
        widsample wid = Add<widsample>("Arrows");
        wid.quest = Shown("Quest").transform;
        wid.arrow = Shown("Arrow").transform;
        wid.quest.position = new Vector3(3f, 1f);
        On(wid);
        Host.Step();
        // The target at (3, 1) lies inside the view, so the arrow points at atan2(1, 3) ≈ 18.43°
        // and sits on the target itself.
        Assert.Equal(Math.Atan2(1, 3) * 180 / Math.PI, wid.arrow.rotation.eulerAngles.z, 2);
        Assert.Equal(wid.quest.position, wid.arrow.position);

        wid.quest.position = new Vector3(20f, 0f);
        Host.Step();
        // At (20, 0) the arrow is pinned to the edge at x = 800/120 ≈ 6.667. Its heading atan2(-1,
        // 17) ≈ -3.37° is read back through eulerAngles as 356.63°, hence the added 360.
        Assert.Equal(360 + Math.Atan2(-1, 17) * 180 / Math.PI, wid.arrow.rotation.eulerAngles.z, 2);
        Assert.Equal(800f / 120f, wid.arrow.position.x, 3);
        Assert.Equal(0f, wid.arrow.position.z);

        window_endpointer window = Add<window_endpointer>("Window");
        RectTransform pointer = Make("Pointer", window.gameObject).AddComponent<RectTransform>();
        pointer.gameObject.SetActive(true);
        Camera ui = On(Add<Camera>("UI Camera"));
        ui.transform.position = new Vector3(0f, 0f, -10f);
        // The UI camera is handed to the window by field name before the window is enabled.
        Inspect(window, "uiCamera", ui);
        On(window);
        Host.Step();
        // The pointer turns to atan2(45, 200) ≈ 12.68° and sits at local (6.667, 5, 0) on the
        // window edge.
        Assert.Equal(Math.Atan2(45, 200) * 180 / Math.PI, pointer.localEulerAngles.z, 2);
        Assert.Equal(new Vector3(800f / 120f, 5f, 0f), pointer.localPosition);
    }

    [Fact]
    public void B5_PositionSave_StoresThenPutsTheObjectBack()
    {
        PLAYERPOS pos = On(Add<PLAYERPOS>("Player"));
        pos.transform.position = new Vector3(1f, 2f, 3f);
        // Save stores the position and loads build index 7. After the step the saving object has
        // been destroyed, which Unity's overloaded == reports as null.
        pos.Save();
        Host.Step();
        Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
        Assert.True(pos == null);

        // Fresh components read the stored (1, 2, 3) back through Load and LOAD. After newscene
        // loads build index 8, the new scene's Player also gets it.
        PLAYERPOS back = On(Add<PLAYERPOS>("Player"));
        back.Load();
        Assert.Equal(new Vector3(1f, 2f, 3f), back.transform.position);
        onload load = On(Add<onload>("Player"));
        load.LOAD();
        Assert.Equal(new Vector3(1f, 2f, 3f), load.transform.position);
        newscene scene = On(Add<newscene>("Button"));
        GameObject loaded = null;
        // The handler creates the tagged Player while the scene loads, so the saved position is
        // applied to it. It is unsubscribed right after the step so it stops firing.
        void Build(Scene s, LoadSceneMode m) => loaded = On(Make("Player", tag: "Player"));
        SceneManager.sceneLoaded += Build;
        scene.OnClick();
        Host.Step();
        SceneManager.sceneLoaded -= Build;
        Assert.Equal(8, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(new Vector3(1f, 2f, 3f), loaded.transform.position);
    }

    [Fact]
    public void B5_UnsavedKeysGiveTheOriginAndOnloadStartsAtItsFields()
    {
        onload load = Add<onload>("Player");
        load.x = 4f;
        // Starting at (9, 9), the first frame moves the object to its x field of 4, with y and z
        // at 0. LOAD with no stored keys then yields the origin.
        On(load).transform.position = new Vector3(9f, 9f);
        Host.Step();
        Assert.Equal(new Vector3(4f, 0f, 0f), load.transform.position);
        load.LOAD();
        Assert.Equal(Vector3.zero, load.transform.position);
    }

    [Fact]
    public void B6_ProgressFile_SavesLoadsAndDeletes()
    {
        // A unique temp HOME keeps the save file away from the real Documents folder. The
        // StartsWith check stops the test before any write if the path does not resolve inside it.
        string home = Path.Combine(Path.GetTempPath(), "b6-" + Guid.NewGuid());
        string oldHome = Environment.GetEnvironmentVariable("HOME");
        Directory.CreateDirectory(Path.Combine(home, "Documents"));
        Environment.SetEnvironmentVariable("HOME", home);
        try
        {
            QUESTSTATUS quests = Quests();
            GLOBALCONTROL global = Global();
            saveandloadsystem save = On(Add<saveandloadsystem>("Save"));
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Math Labyrinth", "questStatusData.json");
            Assert.StartsWith(home, file);

            // The eight start/finish fields are fetched by reflection so they can be set and read
            // back in a loop.
            var fields = new[] { "quest1START", "quest1FINISH", "quest2START", "quest2FINISH", "quest3START", "quest3FINISH", "quest4START", "quest4FINISH" }.Select(typeof(QUESTSTATUS).GetField).ToArray();
            quests.quest1START = 1;
            // Loading before any file exists leaves quest1START at 1.
            save.LoadData();
            Assert.Equal(1, quests.quest1START);
            // The fields get 1 to 8 in order, so the later load must restore each to its own
            // value, not just to any non-zero number.
            for (int i = 0; i < fields.Length; i++) fields[i].SetValue(quests, i + 1);
            global.revealSkill = true;
            save.SaveData();
            Assert.True(File.Exists(file));
            foreach (var field in fields) field.SetValue(quests, 0);
            global.revealSkill = false;
            // hintSkill is set after saving, so loading must put it back to false as well as
            // restoring revealSkill.
            global.hintSkill = true;
            save.LoadData();
            Assert.Equal(Enumerable.Range(1, 8), fields.Select(f => (int)f.GetValue(quests)));
            Assert.True(global.revealSkill);
            Assert.False(global.hintSkill);
            save.DeleteData();
            Assert.False(File.Exists(file));
            // Logs[^1] is the most recent log line.
            Assert.Equal("Data deleted successfully.", Host.Logs[^1]);
        }
        finally
        {
            // Runs even when an assertion fails, restoring HOME and removing the temp tree.
            Environment.SetEnvironmentVariable("HOME", oldHome);
            if (Directory.Exists(home)) Directory.Delete(home, true);
        }
    }

    [Fact]
    public void B7_Effects_ScalePulseShakeRedPulseAndHover()
    {
        circlescaler scaler = On(Add<circlescaler>("Circle"));
        shake shaker = Add<shake>("Shaker");
        shaker.duration = 1f;
        // A flat curve at 1 keeps the shake strength constant for its one-second duration.
        shaker.curve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f));
        On(shaker).start = true;
        // A maxHP of 20 starts the red pulse; raising it to 21 later turns the pulse off.
        Global().maxHP = 20;
        pulsered pulse = Add<pulsered>("Pulse");
        pulse.redPulseObject = Make("Vignette");
        Image image = pulse.redPulseObject.AddComponent<Image>();
        On(pulse);
        HoverPanelController hover = Add<HoverPanelController>("Skill");
        hover.hoverPanel = Shown("Tooltip");
        On(hover);

        Host.Step();
        Assert.NotEqual(Vector3.zero, shaker.transform.position);
        Assert.False(hover.hoverPanel.activeSelf);
        hover.OnPointerEnter(new PointerEventData(null));
        Assert.True(hover.hoverPanel.activeSelf);
        hover.OnPointerExit(new PointerEventData(null));
        Assert.False(hover.hoverPanel.activeSelf);

        // Half a second into the pulse the vignette stays fully red while green has dropped below
        // 0.6.
        Run(0.5f);
        Assert.True(image.color.g < 0.6f && image.color.r == 1f);
        float biggest = 0f;
        // Fifty frames sample the scaler's pulse: its peak must land between 1.2 and 1.22 while
        // the last sample is already below 1.2.
        for (int i = 0; i < 50; i++)
        {
            Host.Step();
            biggest = Math.Max(biggest, scaler.transform.localScale.x);
        }
        Assert.InRange(biggest, 1.2f, 1.22f);
        Assert.True(scaler.transform.localScale.x < 1.2f);
        // More than a second has passed by now, so the shake has ended and put the object back at
        // the origin.
        Assert.Equal(Vector3.zero, shaker.transform.position);

        GLOBALCONTROL.Instance.maxHP = 21;
        Host.Step();
        // Raising maxHP to 21 resets the vignette to white at once, and it is still white half a
        // second later.
        Assert.Equal(Color.white, image.color);
        Run(0.5f);
        Assert.Equal(Color.white, image.color);
    }
}
