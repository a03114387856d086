/*
 * Spawns background objects from prefab under this transform. It makes one batch of four at start,
 * then a new batch every 6 seconds, and each object is created 0.75 seconds after the previous
 * one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BgAction : MonoBehaviour
{
    public GameObject prefab;

	// Use this for initialization
	void Start ()
    {
        Init();
        StartCoroutine(CreatePrefab());
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    private void Init()
    {
        StartCoroutine(CreateBgObj(4));
    }
    private IEnumerator CreateBgObj(int index)
    {
        for (int i = 0; i < index; i++)
        {
            yield return new WaitForSeconds(0.75f);
            GameObject bgObject = Instantiate(prefab,transform);
            bgObject.GetComponent<bgObjectAction>().Init();
        }
    }
    private IEnumerator CreatePrefab()
    {
        while (true)
        {
            yield return new WaitForSeconds(6.0f);
            // The integer overload of Random.Range excludes its upper bound, so each batch has 3
            // or 4 objects.
            int index = Random.Range(3,5);
            StartCoroutine(CreateBgObj(index));
        }
    }
}
