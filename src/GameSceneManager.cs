/// <summary>
/// The map being played.
/// </summary>
public class GameSceneManager : SingerObject<GameSceneManager>
{
    public SceneThingManager.BigMapType curMap = SceneThingManager.BigMapType.Earth;

    /// <summary>
    /// Highest warrior level reached on the current map.
    /// </summary>
    public int GetMapMaxLvl()
    {
        return SingerObject<SceneThingManager>.inst.GetBigMapMaxLvl(curMap);
    }
}
