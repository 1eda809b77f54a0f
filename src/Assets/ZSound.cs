/*
 * Plays background and effect clips from a growing pool of AudioSources and saves an on/off state
 * for each category in PlayerPrefs. Awake creates a template source under this object.
 * GetAudioSource reuses an idle non-looping source or clones the template. The four-argument
 * PlaySound caches clips by name, loading them from Resources on first use, and starts playback
 * only when the category state and stopIndext are not 0. The other methods treat looping sources
 * as background and all others as effects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ZSound : MonoBehaviour
{

    public AudioSource sourcePre;
    public bool closeSound;
    /// <summary>
    /// -1 means the value has not been read yet; GetSourceState then loads it from PlayerPrefs with
    /// a default of 1.
    /// </summary>
    protected int bgState = -1;
    protected int fxState = -1;
    public List<AudioSource> haveSource = new List<AudioSource>();

    public List<ZAudioClip> haveClip = new List<ZAudioClip>();

    /// <summary>
    /// Playback is blocked while this is 0; this class only reads it.
    /// </summary>
    protected int stopIndext = 1;

    public static ZSound zSound;

    private void Awake()
    {
        zSound = this;
        GameObject go = new GameObject();
        go.name = "SourcePre";
        go.transform.parent = transform;
        go.transform.localPosition = new Vector3(0, 0, 0);
        sourcePre = go.AddComponent<AudioSource>();



    }
    public void SetSourceState(SourceType StateType, int SourceState)
    {
        switch (StateType)
        {
            case SourceType.Bg:
                bgState = SourceState;
                PlayerPrefs.SetInt("bgState", SourceState);
                break;
            case SourceType.Fx:
                fxState = SourceState;
                PlayerPrefs.SetInt("fxState", SourceState);
                break;

        }
        // State 0 stops the sources of that category that are playing. State 1 resumes looping
        // sources only for Bg, so effects play again only when they are next requested.
        switch (SourceState)
        {
            case 0:
                //该类的声音都停了
                StopSound(StateType);
                break;
            case 1:
                if (StateType == SourceType.Bg)
                {
                    PlayeSound();
                }
                break;
        }
    }
    // Use this for initialization
    void Start()
    {
    }
    /// <summary>
    /// PlaySound
    /// </summary>
    /// <param name="Name">名字</param>
    /// <param name="IsLoop">是否循环</param>
    /// <param name="Path">路径</param>
    public float PlaySound(string Name, bool IsLoop, SourceType StateType, string Path)
    {
        // Called so that bgState or fxState is loaded before the check below.
        GetSourceState(StateType);
        // The source is claimed before the clip is looked up, so a clip that cannot be found still
        // leaves a new pooled source unused.
        AudioSource source = GetAudioSource();
        source.loop = IsLoop;
        ZAudioClip aduioClip = new ZAudioClip();
        for (int i = 0; i < haveClip.Count; i++)
        {
            aduioClip = haveClip[i];
            if (aduioClip.name == Name)
            {
                source.clip = aduioClip.clip;
                // When the category is off, the clip is still put on the source, which is how
                // SetSourceState(Bg, 1) can later resume it through PlayeSound; the caller gets 0
                // instead of the clip length.
                if ((StateType == SourceType.Bg && bgState == 0) || (StateType == SourceType.Fx && fxState == 0) || stopIndext == 0)
                {
                    return 0;

                }
                else
                {
                    source.Play();
                    return aduioClip.clip.length;
                }
            }
        }
        aduioClip = new ZAudioClip();
        aduioClip.name = Name;
        // Loads the asset at Path followed by Name; when nothing is found, the method returns 0
        // and plays nothing.
        UnityEngine.Object clip = Resources.Load(Path + Name);
        if (clip != null)
        {
            aduioClip.clip = (AudioClip)clip;
            haveClip.Add(aduioClip);
            if (aduioClip.name == Name)
            {
                source.clip = aduioClip.clip;
                if ((StateType == SourceType.Bg && bgState == 0) || (StateType == SourceType.Fx && fxState == 0) || stopIndext == 0)
                {
                    return 0;

                }
                else
                {
                    source.Play();
                    return aduioClip.clip.length;
                }
            }
        }

        return 0;
    }
    public AudioSource GetAudioSource()
    {
        for (int i = 0; i < haveSource.Count; i++)
        {
            // A source set to loop is never handed out again, so the pool can grow with each
            // looping request.
            if (haveSource[i].loop == false && !haveSource[i].isPlaying)
            {
                return haveSource[i];
            }
        }
        AudioSource newSource = Instantiate(sourcePre);
        newSource.transform.parent = sourcePre.transform.parent;
        newSource.transform.position = sourcePre.transform.position;
        // The clone copies the template's settings, and it stays silent until Play is called.
        newSource.playOnAwake = false;
        haveSource.Add(newSource);
        return newSource;
    }
    void PlaySound(List<AudioSource> StateSource)
    {
        for (int i = 0; i < StateSource.Count; i++)
        {
            StateSource[i].Play();
        }
    }
    void PauseSound(List<AudioSource> StateSource)
    {
        for (int i = 0; i < StateSource.Count; i++)
        {
            StateSource[i].Pause();
        }
    }

    /// <summary>
    /// 停止该类的声音（循环的为背景音乐）
    /// </summary>
    public void StopSound(SourceType StateType)
    {
        for (int i = 0; i < haveSource.Count; i++)
        {
            // Comparing loop with (StateType == Bg) picks looping sources for Bg and non-looping
            // ones for Fx.
            if (haveSource[i].isPlaying && haveSource[i].loop == (StateType == SourceType.Bg))
            {
                haveSource[i].Stop();
            }
        }
    }
    /// <summary>
    /// 暂停音乐
    /// </summary>
    public void StopSound(string Name)
    {
        for (int i = 0; i < haveSource.Count; i++)
        {
            if (haveSource[i].clip != null && haveSource[i].clip.name == Name)
            {
                haveSource[i].Stop();
            }
        }
    }
    /// <summary>
    /// 播放音乐
    /// </summary>
    public void PlayeSound()
    {
        for (int i = 0; i < haveSource.Count; i++)
        {
            // Calls Play on every looping source, whether or not it is already playing, and does
            // not check bgState.
            if (haveSource[i].loop == true)
            {
                haveSource[i].Play();
            }
        }
    }
    /// <summary>
    /// 播放音乐
    /// </summary>
    public void PlaySound(string Name)
    {
        for (int i = 0; i < haveSource.Count; i++)
        {
            // Reads the cached fields, so until they are loaded both are -1, and -1 counts as on.
            if (haveSource[i].clip != null && haveSource[i].clip.name == Name && (haveSource[i].loop ? bgState : fxState) != 0)
            {
                haveSource[i].Play();
            }
        }
    }
    public int GetSourceState(SourceType StateType)
    {
        switch (StateType)
        {
            case SourceType.Bg:
                if (bgState == -1)
                {

                    bgState = GetPrefs("bgState", 1);
                }
                return bgState;
            case SourceType.Fx:
                if (fxState == -1)
                {
                    fxState = GetPrefs("fxState", 1);
                }
                return fxState;
            default:
                return -1;

        }
    }
    public void SetSoundState(int State)
    {
    }

    public int GetPrefs(string State, int Default)
    {
        if (PlayerPrefs.HasKey(State))
        {
            return PlayerPrefs.GetInt(State);
        }
        else
        {
            // Stores the default when the key is missing, so later reads find a saved value.
            PlayerPrefs.SetInt(State, Default);
            return Default;
        }
    }
}
/// <summary>
/// Pairs a loaded clip with the name that PlaySound uses as its cache key.
/// </summary>
public class ZAudioClip
{
    public AudioClip clip;
    public string name = string.Empty;

    public ZAudioClip(AudioClip StateClip, string Name)
    {
        clip = StateClip;
        name = Name;
    }
    public ZAudioClip()
    { }
}
