using System;

/// <summary>
/// One UIManager registry entry: the view to load and the logic to add.
/// </summary>
public class UIConfig
{
    public int Id;
    public string Path;
    public Type Logic;
    public UILayer Layer;

    public UIConfig(int id, string path, Type logic, UILayer layer)
    {
        Id = id;
        Path = path;
        Logic = logic;
        Layer = layer;
    }
}
