using UnityEngine;

/// <summary>
/// Plays the background music and the sound effects. The music and sound switches are kept in
/// PlayerPrefs (on by default); music off stops the music and mutes it until it is turned on.
/// </summary>
public class SoundManager : SingerMonoObject<SoundManager>
{
    const string BGM_KEY = "IsOpenBGM";
    const string SE_KEY = "IsOpenSe";

    private AudioSource _bgm;
    private AudioSource _se;

    /// <summary>
    /// The looping music source, created on first use.
    /// </summary>
    public AudioSource bgm
    {
        get
        {
            if (_bgm == null)
            {
                _bgm = gameObject.AddComponent<AudioSource>();
                _bgm.loop = true;
                _bgm.mute = !IsOpenBGM;
            }
            return _bgm;
        }
    }

    private AudioSource se
    {
        get
        {
            if (_se == null)
            {
                _se = gameObject.AddComponent<AudioSource>();
            }
            return _se;
        }
    }

    public bool IsOpenBGM
    {
        get { return PlayerPrefs.GetInt(BGM_KEY, 1) == 1; }
        set
        {
            PlayerPrefs.SetInt(BGM_KEY, value ? 1 : 0);
            bgm.mute = !value;
            if (!value)
            {
                bgm.Stop();
            }
            else if (bgm.clip != null && !bgm.isPlaying)
            {
                bgm.Play();
            }
        }
    }

    public bool IsOpenSe
    {
        get { return PlayerPrefs.GetInt(SE_KEY, 1) == 1; }
        set { PlayerPrefs.SetInt(SE_KEY, value ? 1 : 0); }
    }

    public void PlaySe(SoundClassify.SeType type)
    {
        if (!IsOpenSe)
        {
            return;
        }
        se.clip = Resources.Load<AudioClip>("Sound/" + type);
        se.Play();
    }

    /// <summary>
    /// Puts the clip of the type on the music source without starting it; the music already
    /// playing goes on when it is the same clip.
    /// </summary>
    public void GetPlayBgmClip(SoundClassify.BGMType type)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sound/" + type);
        if (bgm.clip != clip)
        {
            bgm.Stop();
            bgm.clip = clip;
        }
    }

    /// <summary>
    /// Switches the music to the type and plays it when music is on.
    /// </summary>
    public void PlayBgm(SoundClassify.BGMType type)
    {
        GetPlayBgmClip(type);
        if (IsOpenBGM && !bgm.isPlaying)
        {
            bgm.Play();
        }
    }
}
