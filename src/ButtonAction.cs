/*
 * Plays a short burst effect at a given position. Init moves this object to the target, resets
 * both star images to opaque white and starts PlayAction. PlayAction fades the stars to half alpha
 * while they follow curved local paths, then hides the object after 0.4 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ButtonAction : MonoBehaviour
{

    public Image star;
    public Image star2;
    

    public void Init(Transform t)
    {
        gameObject.transform.position = t.position;
        star.color = new Color(1,1,1,1);
        star2.color = new Color(1, 1, 1, 1);
        PlayAction();
    }
    private void PlayAction()
    {
        gameObject.SetActive(true);
        // Both stars restart from the object's centre on every play, so repeated calls trace the
        // same paths.
        star.transform.localPosition = Vector3.zero;
        star2.transform.localPosition = Vector3.zero;
        star.DOFade(0.5f,0.4f);
        star2.DOFade(0.5f, 0.4f);
        Vector3[] starPath =
        {
            Vector3.zero,
            Vector3.zero + new Vector3(100,125),
            new Vector3(200,50),
        };
        star.transform.DOLocalPath(starPath, 0.4f, PathType.CatmullRom, PathMode.Full3D, 10, null).SetEase(Ease.OutCirc);

        Vector3[] star2Path =
        {
            Vector3.zero,
            Vector3.zero + new Vector3(125,180),
            new Vector3(250,150),
        };
        star2.transform.DOLocalPath(star2Path, 0.42f, PathType.CatmullRom, PathMode.Full3D, 10, null).SetEase(Ease.OutCirc);
        Invoke("ActionOver",0.4f);
    }
    private void ActionOver()
    {
        gameObject.SetActive(false);
    }
}
