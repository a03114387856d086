/*
 * Polls a memory value from Java and shows it in a text field at start and then every intervalTime
 * seconds, treating zero or less as one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetUseMemory : MonoBehaviour {
public UnityEngine.UI.Text txt;
public int intervalTime;

void Start () {
StartCoroutine(ShowUseMemoryData(intervalTime));
}

IEnumerator ShowUseMemoryData(int time){
txt.text = GetUseMemoryFormAndroidStudio().ToString();
if(time<=0){time=1;}
while(true){
yield return new WaitForSeconds(time);
txt.text = GetUseMemoryFormAndroidStudio().ToString();
}
}


//可调用的Java方法函数放在这里，可以获取安卓Android中调用的值。
public int GetUseMemoryFormAndroidStudio()
{
// Stays -1 when the Java call throws; the float result is truncated by the int cast.
int memory = -1;
try
{
memory = (int)(new AndroidJavaClass("com.midato.md.UnityInstruct")).CallStatic<float>("GetMemory");
}
catch (Exception rt)
{
Debug.Log("com.moba.unityplugin.AndroidUtile GetMemory: " + rt.Message);
}
return memory;
}
}
