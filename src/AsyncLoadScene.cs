/*
 * Loads the "Main" scene asynchronously from Start and mirrors its progress on a slider and a
 * percentage label, holding activation until loading reaches the 0.9 mark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AsyncLoadScene : MonoBehaviour
{
    //设置加载页面的进度条
    public Slider progress;
    //设置加载进度
    public Text progressText;
    //需要加载的场景
    string nextSceneName;
    void Start()
    {
        nextSceneName = "Main";
        StartCoroutine(LoadScene());
    }
    IEnumerator LoadScene()
    {
        yield return null;
        //异步异步情况加载场景
        AsyncOperation asyncOperation = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(nextSceneName);
        //阻止加载完毕就自动切换
        asyncOperation.allowSceneActivation = false;
        //循环异步加载判断进度
        while (!asyncOperation.isDone)
        {
            //更新菊花的进度
            UpdateUI((int)(asyncOperation.progress / 0.9f * 100));
            //异步加载进度到0.9就可以切换了
            if (asyncOperation.progress >= 0.9f)
            {
                // With activation held, progress stops at 0.9, hence the division by 0.9 above:
                // 0.45 shows 50% and 0.9 shows 100%. Activation is then released so isDone can
                // become true.
                asyncOperation.allowSceneActivation = true;
            }
            yield return null;
        }
    }
    private void UpdateUI(int p)
    {
        progress.value = p / 100f;
        progressText.text = p + "%";
    }
}
