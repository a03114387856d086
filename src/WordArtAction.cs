using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 艺术字动画
/// </summary>
public class WordArtAction : MonoBehaviour
{
    public Image wordArt;
    public AudioSource source;

    public float wordArtAllTime;
    private float wordArtTime;

    // Start is called before the first frame update
    void Start()
    {
        wordArtTime = 0.2f;
        // Total visible time is the 0.2 s pop-in plus 0.6 s hold, 0.8 s; any inspector value is
        // overwritten here.
        wordArtAllTime = wordArtTime + 0.6f;

        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ShowWordArt()
    {
        gameObject.SetActive(true);

        wordArt.transform.localScale = Vector3.zero;
        wordArt.transform.localPosition = new Vector3(0, -75, 0);

        // The sound respects the effect mute flag from MusicMgr.
        if (!MusicMgr._Instance.effectMute)
        {
            source.Play();
        }

        wordArt.transform.DOLocalMove(new Vector3(0, 45, 0),wordArtTime);
        wordArt.transform.DOScale(1.4f, wordArtTime);
        
        // A hide still pending from an earlier call is dropped, so the art stays its full time.
        CancelInvoke("HideWordArt");
        Invoke("HideWordArt", wordArtAllTime);
    }

    IEnumerator PlaySound()
    {
        yield return new WaitForSeconds(0.1f);
        MusicMgr._Instance.PlaySoundEffect(SoundEffectList.goodJob);
    }

    private void HideWordArt()
    {
        gameObject.SetActive(false);
    }
}
