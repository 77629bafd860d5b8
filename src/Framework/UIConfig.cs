/*
 * One registry entry: prefab path, optional logic type and layer.
 */
using System;

public class UIConfig
{
    public string Path;
    public Type Logic;
    public UILayer Layer;

    public UIConfig(string path, Type logic, UILayer layer)
    {
        Path = path;
        Logic = logic;
        Layer = layer;
    }
}
