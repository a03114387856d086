/*
 * CreateFlower spawns 18 Flower objects under this transform, each initialised with Init(false). A
 * coroutine spreads them over frames by yielding after every even index: one flower, then eight
 * pairs, then the last one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class PropsRewardFlowerAction : MonoBehaviour {

    public GameObject flowerPrefab;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void CreateFlower()
    {
        StartCoroutine(CreateFlowerAction());
    }
    IEnumerator CreateFlowerAction()
    {
        for (int i = 0; i < 18; i++)
        {
            GameObject go = Instantiate(flowerPrefab, transform);
            go.GetComponent<Flower>().Init(false);
            if(i % 2 == 0)
                yield return null;
        }
    }
}
