/*
 * Gives a button an idle animation chosen by type. A looping scale pulse goes up, down and back to
 * a resting size, and a quick wobble of 10 degrees each way plays twice every 5 seconds.
 */
using UnityEngine;
using DG.Tweening;
public class OtherBtnAction : MonoBehaviour
{
    public int type;
    private float scale0;
    private float scale1;
    private float scale2;

    // Use this for initialization
    void Start()
    {
        // Type 0 rests at 1.0 and pulses between 1.05 and 0.95; type 1 rests at 0.95 and pulses
        // between 1.0 and 0.9. Any other type leaves all three scales at 0, so the button starts
        // and stays at scale zero.
        switch (type)
        {
            case 0:
                scale0 = 1.05f;
                scale1 = 0.95f;
                scale2 = 1.0f;
                break;
            case 1:
                scale0 = 1.0f;
                scale1 = 0.9f;
                scale2 = 0.95f;
                break;
            default:
                break;
        }
        transform.localScale = new Vector3(scale2, scale2, scale2);
        InitAction();
        InvokeRepeating("RotateAction",0,5);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void InitAction()
    {
        Sequence mySequence = DOTween.Sequence();
        Tweener t0 = transform.DOScale(scale0, 1);
        Tweener t1 = transform.DOScale(scale1, 1);
        Tweener t2 = transform.DOScale(scale2, 0.5f);
        mySequence.Append(t0);
        mySequence.Append(t1);
        mySequence.Append(t2);
        mySequence.SetLoops(-1);
    }
    private void RotateAction()
    {
        Sequence mySequence = DOTween.Sequence();
        Tweener t0 = transform.DOLocalRotate(new Vector3(0,0,10),0.05f,RotateMode.Fast);
        Tweener t1 = transform.DOLocalRotate(new Vector3(0, 0, -10), 0.1f,RotateMode.Fast);
        Tweener t2 = transform.DOLocalRotate(new Vector3(0, 0, 0), 0.05f,RotateMode.Fast);
        mySequence.Append(t0);
        mySequence.Append(t1);
        mySequence.Append(t2);
        mySequence.SetLoops(2);
    }
}
