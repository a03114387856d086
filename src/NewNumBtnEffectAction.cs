/*
 * Sweeps the highlight diagonally across the button from (-126, 126) to (126, -126) in one second.
 * Init decides whether the sweep repeats forever or runs once and then destroys the whole effect
 * object.
 */
using UnityEngine;
using DG.Tweening;

public class NewNumBtnEffectAction : MonoBehaviour
{
    public GameObject hightLight;
    private bool isLoop;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Init(bool loop = false)
    {
        this.isLoop = loop;
        hightLight.transform.localPosition = new Vector3(-126, 126,0);
        PlayAction();
    }
    private void PlayAction()
    {
        Vector3 targetPos = new Vector3(126, -126, 0);
        Tweener t = hightLight.transform.DOLocalMove(targetPos,1.0f);
        if (!this.isLoop)
        {
            t.OnComplete(()=>
            {
                Destroy(this.gameObject);
            });
        }       
        else
            t.SetLoops(-1);
    }
}
