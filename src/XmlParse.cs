/*
 * Data classes and a thin LitJson wrapper for reading configuration: Menu holds the AfMenuItem
 * list loaded from a menu file, and MapSize and Size describe map dimensions. Public fields and
 * parameterless constructors let JsonMapper fill these types.
 */
using UnityEngine;
using LitJson;

public class MapSize
{
    public string mapName;
    public Size size;
    public string lastFindMapName;

    public MapSize(string name,string lastFindMapName, Size size)
    {
        this.size = size;
        this.mapName = name;
        this.lastFindMapName = lastFindMapName;
    }

    public MapSize()
    {
    }
}

public class Size
{
    public int w;
    public int h;

    public Size(int w, int h)
    {
        this.w = w;
        this.h = h;
    }

    public Size()
    {
    }
}

public class JsonParse
{
    public JsonParse() { }

    public T Parse<T>(string json)
    {
        return JsonMapper.ToObject<T>(json);
    }

    public string toJson(object menu)
    {
        return JsonMapper.ToJson(menu);
    }
}

public class Menu
{
    public bool nolist = false;
    public string title;
    public AfMenuItem[] menus { get; set; }

    public Menu() { }

    /// <summary>
    /// Matches names exactly, skipping null entries; returns false for an empty name or a missing
    /// or empty array.
    /// </summary>
    public bool Contain(string Name)
    {
        if (string.IsNullOrEmpty(Name))
        {
            return false;
        }

        if (menus == null)
        {
            return false;
        }

        if (menus.Length == 0)
        {
            return false;
        }

        for (int i = 0; i < menus.Length; i++)
        {
            if (menus[i] != null && Name == menus[i].Name)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first item with a matching name, or null when Contain finds none.
    /// </summary>
    public AfMenuItem Get(string name)
    {
        if (Contain(name))
        {
            for (int i = 0; i < menus.Length; i++)
            {
                if (menus[i] != null && menus[i].Name == name)
                {
                    return menus[i];
                }
            }
        }

        return null;
    }
}
