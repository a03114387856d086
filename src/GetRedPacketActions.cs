using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetRedPacketActions : MonoBehaviour
{
    public GameObject prefab;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Init()
    {
        // The coroutine is started on this component, so deactivating it stops the spawning and
        // the counter update.
        StartCoroutine(CreatePrefab());
    }

    IEnumerator CreatePrefab()
    {
        // Plays the sound once, before the ten particles appear.
        MusicMgr._Instance.PlaySoundEffect(SoundEffectList.getCoin);
        // 实现粒子
        for (int i = 0; i < 10; i++)
        {
            // 延迟
            yield return new WaitForSeconds(0.05f);
            GameObject temp = Instantiate(prefab, transform);
            temp.GetComponent<GetRedPacketAction>().Init();
        }

        // Waits one second after the last particle before the counter starts to climb.
        yield return new WaitForSeconds(1.0f);
        // 可以开始滚动了
        SendMessageUpwards("UpdateRedPacletTargetNumText");
    }
}
