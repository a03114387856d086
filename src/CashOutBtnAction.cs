/*
 * Sweeps lightImg from its starting local position to x 200 over one second, repeating every 4
 * seconds from Start; each repeat first snaps it back to the position recorded in Start.
 */
using UnityEngine;
using DG.Tweening;

public class CashOutBtnAction : MonoBehaviour {

    public GameObject lightImg;
    private float actionTime = 1.0f;
    private Vector3 defaultPos;
	// Use this for initialization
	void Start () {
        defaultPos = lightImg.transform.localPosition;
        InvokeRepeating("PlayAction",0,4.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    private void PlayAction()
    {
        this.lightImg.transform.localPosition = this.defaultPos;
        this.lightImg.transform.DOLocalMove(new Vector3(200,0,0), this.actionTime);
    }
}
