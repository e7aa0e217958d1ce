/// <summary>
/// The kinds of sound SoundManager plays; each value names its clip under Resources/Sound.
/// </summary>
public class SoundClassify
{
    public enum BGMType
    {
        BGM1,
        BGM4,
    }

    public enum SeType
    {
        Buy,
        Combine,
        GetBuffNew,
        SkillLevelUp,
    }
}
