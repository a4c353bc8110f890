/*
 * Holds an asset's icon, title, a layout flag and a list of sections, each with a heading, text,
 * link label and address.
 */
using System;
using UnityEngine;

public class Readme : ScriptableObject
{
    public Texture2D icon;
    public string title;
    public Section[] sections;
    public bool loadedLayout;

    [Serializable]
    public class Section
    {
        public string heading, text, linkText, url;
    }
}
