/*
 * Drifts a background object, showing one of four random sprites, from a random point along the
 * bottom edge to a random point along the top over 36 seconds. It spins one full turn every 15
 * seconds. At the end it calls HideWindowAction and destroys itself 0.25 seconds later.
 */
using UnityEngine;
using DG.Tweening;

public class bgObjectAction : MonoBehaviour
{
	void Start () {
        RotateAction();
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void RotateAction()
    {
        transform.DOLocalRotate(new Vector3(0, 0, -360), 15, RotateMode.FastBeyond360).SetLoops(-1);
    }

    public void Init()
    {
        transform.localScale = new Vector3(0.5f,0.5f,1);
        // Integer Random.Range excludes 4, so the loaded sprite name is 0 to 3.
        int imgIndex = Random.Range(0,4);
        transform.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("Texture/BgObject/" + imgIndex);
        Vector3 inPos = new Vector3(Random.Range(-540,540),-960,0);
        Vector3 toPos = new Vector3(Random.Range(-540, 540), 960, 0);
        float t = 12.0f * 3;
        transform.localPosition = inPos;
        WindowAction._Instance.ShowWindowAction(transform, 0.5f);
        transform.DOLocalMove(toPos,t).SetEase(Ease.Linear).OnComplete(()=> 
        {
            WindowAction._Instance.HideWindowAction(transform);
            Invoke("DestroyGameObject",0.25f);
        });
    }
    private void DestroyGameObject()
    {
        Destroy(this.gameObject);
    }
}
