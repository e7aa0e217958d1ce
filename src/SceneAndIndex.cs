/// <summary>
/// A slot of the board: map, area and index in the area.
/// </summary>
public class SceneAndIndex
{
    public SceneThingManager.BigMapType bigMap;
    public SceneThingManager.SmallSceneType smallScene;
    public int index;
}
