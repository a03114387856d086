/*
 * Loops two idle effects from Start. A speech image sinks 15 units while fading out, then returns
 * while fading in. A light brightens as it swings along a short curve, swells, then fades and
 * shrinks.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PigAction : MonoBehaviour
{
    public Image say;
    public Image lightImg;

    private float  actionTime = 1.5f;
    private Vector3 sayDefaultPos;
    private Vector3 sayTargetPos;
    // Use this for initialization
    void Start()
    {
        this.PlayAction();
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void PlayAction()
    {
        // The rest position is read once here, so each cycle returns to the same point rather than
        // drifting.
        this.sayDefaultPos = this.say.transform.localPosition;
        this.sayTargetPos = this.sayDefaultPos - new Vector3(0,15,0);
        // With actionTime 1.5, the speech cycle takes 1.5 + 1.5 = 3 s and repeats every 3 s. The
        // light cycle takes 0.3 + 0.3 + 1.5 = 2.1 s and repeats every 4.5 s.
        InvokeRepeating("SayAction",0,this.actionTime * 2);
        InvokeRepeating("LightAction", 0, this.actionTime * 3);
    }
    private void SayAction()
    {
        this.say.transform.DOLocalMove(this.sayTargetPos,this.actionTime);
        this.say.DOFade(0,this.actionTime).OnComplete(()=> {
            this.say.transform.DOLocalMove(this.sayDefaultPos, this.actionTime);
            this.say.DOFade(1,this.actionTime);
        });
        
    }
    private void LightAction()
    {
        this.lightImg.color = new Color(1,1,1,0.5f);
        this.lightImg.transform.localScale = new Vector3(1, 1, 1);
        this.lightImg.transform.localPosition = new Vector3(-10, 95, 0);
        this.lightImg.DOFade(1,this.actionTime/5 * 2);
        Vector3[] path =
        {
            new Vector3(-10, 95, 0),
            new Vector3(75, 80, 0),
            new Vector3(115, 35, 0),
        };
        this.lightImg.transform.DOLocalPath(path,this.actionTime/5,PathType.CatmullRom,PathMode.Full3D,10,null).OnComplete(()=> 
        {
            this.lightImg.transform.DOScale(1.2f,this.actionTime/5).OnComplete(()=> 
            {
                this.lightImg.DOFade(0,this.actionTime);
                this.lightImg.transform.DOScale(0.5f,this.actionTime);
            });
        });
    }
}
