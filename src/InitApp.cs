using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InitApp : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        StartCoroutine(AndroidStudioInitApp());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    #region 安卓调用脚本
    IEnumerator AndroidStudioInitApp()
    {
        // Waits one frame before calling into Java.
        yield return null;

        // 通过类名调用
        AndroidJavaClass cls_unitycallobj = new AndroidJavaClass("com.numberpk.md.UnityInstruct");
        // 调用初始化App的静态方法
        cls_unitycallobj.CallStatic("initApp");
    }
    #endregion
}
