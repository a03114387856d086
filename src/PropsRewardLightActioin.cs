/*
 * Drives a light image sweeping to x 600 in a loop. Callers can resize this RectTransform's width
 * by index and pause or resume the sweep.
 */
using UnityEngine;
using DG.Tweening;
public class PropsRewardLightActioin : MonoBehaviour {

    public GameObject lightImg;
    public float actionTime = 2.0f;

    private RectTransform rect;
    private Vector3 defaultPosition;
    void Awake()
    {
        this.rect = GetComponent<RectTransform>();
        this.defaultPosition = this.lightImg.transform.localPosition;
    }
    void Start()
    {
        LightAction();
    }
	// Update is called once per frame
	void Update () {
		
	}
    public void SetRectTransformWidth(int index)
    {
        switch (index)
        {
            case 0:
                this.rect.sizeDelta = new Vector2(0, this.rect.rect.height);
                break;
            case 1:
                this.rect.sizeDelta = new Vector2(99, this.rect.rect.height);
                break;
            default:
                // Width is 99 for index 1 plus 103 for each index after it; for example, index 3
                // gives 99 + 103 * 2 = 305, while index 0 collapses the width to zero.
                this.rect.sizeDelta = new Vector2(99 + 103 * (index - 1), this.rect.rect.height);
                break;
        }
        
    }
    private void LightAction()
    {
        this.lightImg.transform.localPosition = this.defaultPosition;
        Vector3 targetVector = new Vector3(600, 0, 0);
        Tweener t = this.lightImg.transform.DOLocalMove(targetVector, this.actionTime);
        t.SetLoops(-1);
        t.SetId("propsRewardLigthAction");
    }

    public void SetActionState(bool play)
    {
        if (play)
        {
            // DOTween.Play and Pause act on every tween with this id, so the light sweeps of all
            // instances respond together.
            DOTween.Play("propsRewardLigthAction");
        }
        else
        {
            DOTween.Pause("propsRewardLigthAction");
        }
    }

}
