using UnityEngine;

/// <summary>
/// Loads the game's assets from Resources: text assets (tables, map texts, the atlas map),
/// sprites by name and the views of windows and tips.
/// </summary>
public class ResourceManager
{
    private static ResourceManager instance;

    public static ResourceManager GetInstance()
    {
        if (instance == null)
        {
            instance = new ResourceManager();
        }
        return instance;
    }

    /// <summary>
    /// A new copy of the view at path (a window, tips or item); a blank object when the game has
    /// no such view.
    /// </summary>
    public GameObject LoadUI(string path)
    {
        return Object.Instantiate(Resources.Load<GameObject>(path));
    }

    public static Sprite LoadSprite(string name)
    {
        return Resources.Load<Sprite>(name);
    }

    /// <summary>
    /// The asset at path; name is the asset's own name, which path already ends in. Null when the
    /// asset is missing.
    /// </summary>
    public TextAsset LoadText(string path, string name)
    {
        return Resources.Load<TextAsset>(path);
    }
}
