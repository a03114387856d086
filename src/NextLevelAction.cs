/*
 * Shows a level banner: text slides in from the left and text2 from the right, both settle near
 * the centre, then they leave toward the opposite sides and the object hides after allActionTime.
 * With isProp set, the banner stays 3 seconds instead of 1.9, and text3 pops to 1.25 then settles
 * at 1.2 once text2 has left.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NextLevelAction : MonoBehaviour {

    public float allActionTime = 1.9f;
    public Text text;
    public Text text2;
    public Text text3;
    public bool isProp;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Init(bool prop = false)
    {
        isProp = prop;
        if (isProp)
        {
            allActionTime = 3.0f;
        }
        else
        {
            allActionTime = 1.9f;
        }
        gameObject.SetActive(true);
        text3.transform.localScale = Vector3.zero;
        text.transform.localPosition = new Vector3(-840,160,0);
        text2.transform.localPosition = new Vector3(840, 0, 0);
        PlayAction();
    }
    private void PlayAction()
    {       
        this.text.transform.DOLocalMoveX(-25, 0.5f).OnComplete(()=> {
            this.text.transform.DOLocalMoveX(0, 0.8f).OnComplete(()=>
            {
                this.text.transform.DOLocalMoveX(840, 0.4f);
            });
        });
        this.text2.transform.DOLocalMoveX(0, 0.5f).OnComplete(() =>
        {
            this.text2.transform.DOLocalMoveX(-25, 0.8f).OnComplete(() =>
            {
                var t = this.text2.transform.DOLocalMoveX(-840, 0.4f);
                if (isProp)
                {
                    t.OnComplete(()=> {
                        this.text3.transform.DOScale(1.25f, 0.3f).OnComplete(()=> {
                            this.text3.transform.DOScale(1.2f, 0.8f);
                        });
                    });
                }
            });
        });
        // Timeline: text2 leaves after 0.5 + 0.8 + 0.4 = 1.7 s, and the text3 pop ends at 1.7 +
        // 0.3 + 0.8 = 2.8 s. Both fit within the 1.9 s or 3 s before hiding.
        Invoke("ActionOver", this.allActionTime);
    }
    private void ActionOver()
    {
        gameObject.SetActive(false);
    }
}
