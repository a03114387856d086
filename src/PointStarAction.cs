/*
 * Keeps this object squashing and stretching in a 0.4 second loop while a coroutine spawns a small
 * star under smallStarPrefabsTransfrom every second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PointStarAction : MonoBehaviour
{

    public GameObject smallStarPrefab;
    public GameObject smallStarPrefabsTransfrom;

    // Use this for initialization
    void Start()
    {
        InitAction();
        StartCoroutine(CreateSmallStar());
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void InitAction()
    {
        Sequence mySequence = DOTween.Sequence();
        Tweener t0 = transform.DOScale(new Vector3(0.95f, 1.05f, 1), 0.1f);
        Tweener t1 = transform.DOScale(new Vector3(1.05f, 0.95f, 1), 0.2f);
        Tweener t2 = transform.DOScale(new Vector3(1, 1f, 1), 0.1f);
        mySequence.Append(t0);
        mySequence.Append(t1);
        mySequence.Append(t2);
        mySequence.SetLoops(-1);
    }

    IEnumerator CreateSmallStar()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            GameObject go = Instantiate(smallStarPrefab, smallStarPrefabsTransfrom.transform);
            // Each star drifts from its spawn point by a random offset: x in -50..49 and y in
            // -200..-101, since integer Random.Range excludes the maximum. It fades toward half
            // alpha over 1.5 s and is destroyed on arrival.
            Vector3 endPos = go.transform.localPosition + new Vector3(Random.Range(-50, 50), Random.Range(-200, -100), 0);
            go.GetComponent<Image>().DOFade(0.5f, 1.5f);
            go.transform.DOLocalMove(endPos, 1.5f).OnComplete(() => Destroy(go));
        }
    }
}
