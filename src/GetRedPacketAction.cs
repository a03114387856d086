/*
 * Flies a red-packet image in and away. Init places it at (0, -1000) with zero scale and alpha.
 * After 0.2 seconds it fades in, grows, spins twice about the Y axis and moves to the centre. It
 * then moves on to (-160, 820), where a coin sound plays and the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GetRedPacketAction : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Init()
    {
        transform.localPosition = new Vector3(0, -1000, 0);
        transform.localScale = Vector3.zero;
        Color c = transform.GetComponent<Image>().color;
        c = new Color(c.r, c.g, c.b, 0);
        transform.GetComponent<Image>().color = c;
        Invoke("PlayAction", 0.2f);
    }
    private void PlayAction()
    {
        GetComponent<Image>().DOFade(1, 0.5f);
        transform.DOScale(1, 0.5f);
        transform.DOLocalRotate(new Vector3(0, 360, 0), 0.25f, RotateMode.FastBeyond360).SetLoops(2);
        transform.DOLocalMove(new Vector3(0, 0, 0), 0.5f).OnComplete(() => {
            transform.DOLocalMove(new Vector3(-160, 820, 0), 0.5f).OnComplete(() => {
                MusicMgr._Instance.PlaySoundEffect(SoundEffectList.getCoin);
                Destroy(this.gameObject);
            });
        });
    }
}
