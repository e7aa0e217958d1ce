/// <summary>
/// The prince: his skills are those of the current map.
/// </summary>
public class Prince
{
    public static Prince Instance = new Prince();

    public SkillManager _skillManager
    {
        get { return SingerObject<SceneThingManager>.inst.skillManagers[(int)SingerObject<GameSceneManager>.inst.curMap]; }
    }
}
