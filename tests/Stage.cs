// Builds what a scene would hold and runs frames through the Host.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base for every test class; the assembly attribute above runs tests one at a time because they
/// all share the static Host and the singleton instances.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test.
    /// </summary>
    protected GameTest() => Host.Reset();

    /// <summary>An inactive object, so its inspector fields are set before Awake.</summary>
    protected static GameObject Make(string name, GameObject parent = null, string tag = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        if (parent != null) go.transform.SetParent(parent.transform);
        if (tag != null) go.tag = tag;
        return go;
    }

    protected static GameObject Shown(string name, GameObject parent = null)
    {
        GameObject go = Make(name, parent);
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// The component's object is inactive, so the component does nothing until On activates it.
    /// </summary>
    protected static T Add<T>(string name, GameObject parent = null) where T : Component, new() =>
        Make(name, parent).AddComponent<T>();

    /// <summary>
    /// Activating the object runs Awake and OnEnable; returning the component lets the call be
    /// chained.
    /// </summary>
    protected static T On<T>(T component) where T : Component
    {
        component.gameObject.SetActive(true);
        return component;
    }

    /// <summary>An inactive object with a Rigidbody2D and a small circle collider.</summary>
    protected static GameObject Body(string name, Vector3 position, bool trigger = false, string tag = null, float radius = 0.25f)
    {
        GameObject go = Make(name, tag: tag);
        go.transform.position = position;
        go.AddComponent<Rigidbody2D>();
        CircleCollider2D c = go.AddComponent<CircleCollider2D>();
        c.radius = radius;
        // trigger chooses between a trigger and a solid collider; radius defaults to 0.25.
        c.isTrigger = trigger;
        return go;
    }

    protected static GameObject On(GameObject go)
    {
        go.SetActive(true);
        return go;
    }

    protected static void Run(float seconds)
    {
        // Counts each Host.Step as 0.02 s and rounds, so 1.9 s is 95 steps and 0.2 s is 10 despite
        // float error in the division.
        for (int i = 0; i < System.Math.Round(seconds / 0.02f); i++) Host.Step();
    }

    /// <summary>Sets a field as the inspector would, private [SerializeField] ones too.</summary>
    protected static void Inspect(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

    /// <summary>
    /// Creates and activates a GLOBALCONTROL; tests reach it afterwards through
    /// GLOBALCONTROL.Instance.
    /// </summary>
    protected static GLOBALCONTROL Global() => On(Add<GLOBALCONTROL>("GLOBALCONTROL"));
    protected static QUESTSTATUS Quests() => On(Add<QUESTSTATUS>("QUESTSTATUS"));

    protected static healthbar Bar(GameObject parent = null, int max = 100)
    {
        healthbar bar = Add<healthbar>("Health", parent);
        bar.slider = bar.gameObject.AddComponent<Slider>();
        // maxValue is set before value because a Slider clamps value to its range; the reverse
        // order would clamp 100 to the default maximum of 1.
        bar.slider.maxValue = max;
        bar.slider.value = max;
        bar.fill = bar.gameObject.AddComponent<Image>();
        return On(bar);
    }
}
