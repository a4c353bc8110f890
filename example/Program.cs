// The first dungeon fight, played from typed commands: the scene's and the engine's part for it.
// Debug.Log lines print as they happen, before the state line of the command that caused them.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Objects start inactive so every component can be added and wired first; a MonoBehaviour
    /// added to an inactive object gets its Awake only when SetActive(true) makes the object active
    /// in the hierarchy.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>
    /// Maximum and current value are both set to max, so the bar starts full: 100 of 100 for the
    /// player, 40 of 40 for the enemy. The bar sits under the still-inactive panel, so activating
    /// it here only sets its own flag, and its Awake waits until the panel is active.
    /// </summary>
    static healthbar Bar(string name, GameObject parent, int max)
    {
        GameObject go = Make(name, parent);
        healthbar bar = go.AddComponent<healthbar>();
        bar.slider = go.AddComponent<Slider>();
        bar.slider.maxValue = max;
        bar.slider.value = max;
        bar.fill = go.AddComponent<Image>();
        go.SetActive(true);
        return bar;
    }

    static void Main()
    {
        // The handle of the scene started here is read below and compared after every frame to
        // notice a load.
        Host.Reset("DungeonNumberOne", 3);
        Make("GLOBALCONTROL").AddComponent<GLOBALCONTROL>().gameObject.SetActive(true);
        Make("QUESTSTATUS").AddComponent<QUESTSTATUS>().gameObject.SetActive(true);

        GameObject player = Make("Player");
        // The tag is set before activation, so it is already in place when any Awake or Start
        // runs.
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<PlayerIconMovement>().speed = 3f;
        player.SetActive(true);

        // The panel is never activated in this file, and all its references are assigned while it
        // is inactive. The state line reports whether it has been opened.
        GameObject panel = Make("CombatPanel1");
        samplequiz quiz = panel.AddComponent<samplequiz>();
        quiz.Playerhealthbar = Bar("PlayerHealth", panel, 100);
        quiz.Enemyhealthbar = Bar("EnemyHealth", panel, 40);
        quiz.objective = panel.AddComponent<Text>();
        quiz.shake = panel.AddComponent<Animator>();
        quiz.enemyoneAnim = Make("EnemySprite", panel).AddComponent<Animator>();
        quiz.playerAnim = Make("PlayerSprite", panel).AddComponent<Animator>();
        quiz.question = Make("Question", panel);
        quiz.back = Make("Back", panel);
        quiz.EnemyUI = panel;

        GameObject enemy = Make("Enemy");
        // The enemy starts 4 units to the right of the player, who stays at the origin.
        enemy.transform.position = new Vector3(4f, 0f, 0f);
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<CircleCollider2D>().isTrigger = true;
        enemyAI ai = enemy.AddComponent<enemyAI>();
        // Both references are set while the enemy is still inactive, so they are in place when its
        // Awake runs at SetActive(true).
        ai.target = player.transform;
        ai.CombatPanel1 = panel;
        enemy.SetActive(true);

        // Every load takes a new handle, so a changed handle shows that a load happened, even of a
        // scene with the same name.
        int scene = SceneManager.GetActiveScene().handle;
        Console.WriteLine("Commands: left, right, up, down, a, b, c, d, wait, quit");
        string line;
        // End of input ends the loop, as "quit" does.
        while ((line = Console.ReadLine()) != null)
        {
            string command = line.Trim().ToLowerInvariant();
            if (command == "quit") break;
            // For example, "down" gives the Vertical axis, set to -1 below; a to d and "wait" give
            // no axis.
            string axis = command == "left" || command == "right" ? "Horizontal" : command == "up" || command == "down" ? "Vertical" : null;
            // At the default step of 0.02 s, "wait" covers 1 s of unscaled time and every other
            // command 0.5 s.
            int frames = command == "wait" ? 50 : 25;
            // "a" to "d" become KeyCode.A to KeyCode.D by upper-casing the letter and parsing it;
            // any other word is reported and skips both stepping and the state line.
            if (axis != null) Host.SetAxis(axis, command == "left" || command == "down" ? -1f : 1f);
            else if (command.Length == 1 && command[0] >= 'a' && command[0] <= 'd') Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), command.ToUpperInvariant()));
            else if (command != "wait") { Console.WriteLine("unknown command: " + command); continue; }

            // Stepping stops after the frame that applies a scene load, so no frame runs in the
            // new scene.
            for (int i = 0; i < frames && SceneManager.GetActiveScene().handle == scene; i++) Host.Step();
            // The axis goes back to 0, so movement lasts only for this command's frames.
            if (axis != null) Host.SetAxis(axis, 0f);

            // A load can destroy the player, and a destroyed object compares equal to null, so its
            // transform is read only while it still exists.
            Vector3 p = player != null ? player.transform.position : Vector3.zero;
            Console.WriteLine($"> {command}: player at ({p.x:F2}, {p.y:F2}) | combat panel {(panel != null && panel.activeSelf ? "open" : "closed")}"
                + $" | player HP {quiz.Playerhealthbar.slider.value} | enemy HP {quiz.Enemyhealthbar.slider.value} | time scale {Time.timeScale}");
            // After a load, the state line still prints once, and then the loop ends.
            if (SceneManager.GetActiveScene().handle != scene)
            {
                Console.WriteLine("scene loaded: " + SceneManager.GetActiveScene().buildIndex);
                break;
            }
        }
    }
}
