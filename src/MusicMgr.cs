/*
 * Singleton audio manager. One AudioSource plays background music, another plays most sound
 * effects, and a prefab supplies throwaway sources for effects that must overlap. Clips are loaded
 * from Resources by path each time they are played. The mute flags are kept both as public fields
 * and on the sources, and SetWindow reads the fields to decide what a toggle switches to.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MusicMgr : MonoBehaviour
{
    private static MusicMgr _instance;

    public static MusicMgr _Instance
    {
        get { return _instance; }
    }

    private void Awake()
    {
        // A second instance returns early and leaves the first registered.
        if (_instance!=null)
        {
            return;
        }
        _instance = this;
    }

    public AudioSource bgm;
    public AudioSource soundEffect;
    public GameObject soundEffectPrefab;

    public bool bgmMute;
    public bool effectMute;

    // Start is called before the first frame update
    void Start()
    {
        // Music starts in Start, so bgm must already be assigned.
        PlayBgm(BgmList.bgm);
    }

    /// <summary>
    /// 开关音乐
    /// </summary>
    /// <param name="type">类型</param>
    /// <param name="m">状态</param>
    public void SetMute(int type,bool m)
    {
        // type 0 targets music and type 1 targets effects. Any other value changes nothing.
        switch (type)
        {
            case 0:
                bgmMute = m;
                // Setting AudioSource.mute keeps the source playing silently, so unmuting resumes
                // at the current position instead of restarting.
                bgm.mute = bgmMute;
                break;
            case 1:
                effectMute = m;
                //音效比较多，直接关
                soundEffect.mute = effectMute;
                break;
        }
    }

    public void PlayBgm(BgmList music)
    {
        // An unlisted value leaves clip null, so the source plays nothing.
        AudioClip clip = null;
        switch (music)
        {
            case BgmList.bgm:
                clip = Resources.Load<AudioClip>("Music/Bgm/bgm");
                break;
        }
        bgm.clip = clip;
        bgm.Play();
    }

    public void PlaySoundEffect(SoundEffectList effect)
    {
        AudioClip clip = null;
        // An effect on the shared source replaces whatever effect was playing, because soundEffect
        // gets the new clip and restarts.
        switch (effect)
        {
            case SoundEffectList.buttonOnClick:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/buttonOnClick");
                break;
            case SoundEffectList.efx_combine_1:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/efx_combine_1");
                break;
            case SoundEffectList.efx_combine_2:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/efx_combine_2");
                break;
            case SoundEffectList.efx_combine_3:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/efx_combine_3");
                break;
            case SoundEffectList.efx_combine_4:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/efx_combine_4");
                break;
            case SoundEffectList.efx_combine_5:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/efx_combine_5");
                break;
            case SoundEffectList.efx_combine_6:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/efx_combine_6");
                break;
            case SoundEffectList.efx_combine_7:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/efx_combine_7");
                break;
            case SoundEffectList.efx_combine_8:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/efx_combine_8");
                break;
            case SoundEffectList.efx_combine_9:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/efx_combine_9");
                break;
            case SoundEffectList.gameOver:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/gameOver");
                break;
            case SoundEffectList.merger:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/merger");
                break;
            case SoundEffectList.noMerger:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/noMerger");
                break;
            case SoundEffectList.firstOnClick:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/firstOnClick");
                break;
            case SoundEffectList.universalSound:
                clip = Resources.Load<AudioClip>("Music/SoundEffect/universalSound");
                break;
            // getCoin and goodJob play on their own temporary sources so overlapping sounds don't
            // cut each other off; they check effectMute themselves because the mute on the shared
            // source doesn't cover them.
            case SoundEffectList.getCoin:
                if (!effectMute)
                {
                    GameObject go = Instantiate(soundEffectPrefab, transform);
                    go.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Music/SoundEffect/getCoin");
                    go.GetComponent<AudioSource>().Play();
                    // The temporary object is destroyed after one second regardless of clip
                    // length, so any longer clip stops at that point.
                    StartCoroutine(DestroyObj(go));
                }
                break;
            case SoundEffectList.goodJob:
                if (!effectMute)
                {
                    GameObject go = Instantiate(soundEffectPrefab, transform);
                    go.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("Music/SoundEffect/voicce_hit03_goodjob");
                    GameObject go1 = Instantiate(soundEffectPrefab, transform);
                    go.GetComponent<AudioSource>().Play();
                    go.GetComponent<AudioSource>().volume = 0.2f;
                    StartCoroutine(DestroyObj(go));
                    StartCoroutine(DestroyObj(go1));
                }
                break;
        }
        // These two effects were already handled on temporary sources. Without this return, clip
        // would be null here and the shared source would be stopped.
        if (effect == SoundEffectList.getCoin||effect == SoundEffectList.goodJob) return;
        soundEffect.clip = clip;
        soundEffect.Play();
    }

    /// <summary>
    /// A parameterless wrapper, so it can be used where a method with no enum argument is needed,
    /// such as a button's OnClick.
    /// </summary>
    public void ButtonOnClickSound()
    {
        PlaySoundEffect(SoundEffectList.buttonOnClick);
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a timeScale of 0 postpones the destruction.
    /// </summary>
    IEnumerator DestroyObj(GameObject obj)
    {
        yield return new WaitForSeconds(1f);
        Destroy(obj);
    }
}
