/*
 * Animates a tap hint: a finger loops along a short diagonal path while a light repeatedly grows
 * and fades. Init places the hint at a world position, shows tips only when novice guidance is
 * off, and passes the transform to WindowAction, as Hide does through HideWindowAction.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class FingerTipAction : MonoBehaviour {

    public GameObject tips;
    public Image lightImg;
    public GameObject finger;

    private float actionTime = 1.5f;
    private Vector3 fingerDefaultPosition;
    // Use this for initialization
    void Start () {
        PlayAction();

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Init(Vector3 pos)
    {
        if (GameMgr._Instance.isNoviceGuidance)
        {
            this.tips.SetActive(false);
        }
        else
        {
            this.tips.SetActive(true);
        }
        WindowAction._Instance.ShowWindowAction(transform);
        this.transform.position = pos;
        // PlayAction in Start reads this field to build the finger path, so the path only reflects
        // it if Init runs before Start.
        this.fingerDefaultPosition = this.finger.transform.localPosition;
    }
    private void PlayAction()
    {
        // The first pulse comes at 0.5 s and then repeats every 1.5 s.
        InvokeRepeating("LightAction", this.actionTime / 3, this.actionTime);
        Vector3[] fingerPath =
        {
            this.fingerDefaultPosition,
            this.fingerDefaultPosition + new Vector3(-50, 50, 0),
            this.fingerDefaultPosition,
        };
        this.finger.transform.DOLocalPath(fingerPath, this.actionTime, PathType.Linear, PathMode.Full3D, 10, null).SetLoops(-1);
    }
    private void LightAction()
    {
        this.lightImg.transform.localScale = new Vector3(1,1,1);
        this.lightImg.color = new Color(1,1,1,(1/ 1.8f));
        this.lightImg.transform.DOScale(2.5f,this.actionTime/3 * 2);
        this.lightImg.DOFade(0,this.actionTime / 3 * 2);
    }
    public void Hide()
    {
        WindowAction._Instance.HideWindowAction(transform);
    }
}
