/*
 * Shows a pass message with a star burst. Init activates the four stars, sets the text to full
 * opacity and the panel to zero scale. PlayAction then grows the panel to 1.2 while the stars fly
 * from the centre along mirrored curves. When star4's path ends, the stars are hidden and
 * ActionOver fades the text out before deactivating the object.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class PassTipAction : MonoBehaviour
{
    // Use this for initialization

    public float allActionTime = 1.35f;
    public Text text;
    public Image star;
    public Image star2;
    public Image star3;
    public Image star4;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Init(string str)
    {
        star.gameObject.SetActive(true);
        star2.gameObject.SetActive(true);
        star3.gameObject.SetActive(true);
        star4.gameObject.SetActive(true);
        this.text.text = str;
        transform.localScale = Vector3.zero;
        // Alpha is reset because ActionOver leaves the text fully faded; the colour channels are
        // kept as they are.
        this.text.color = new Color(text.color.r, text.color.g, text.color.b, 1.0f);
        PlayAction();
    }
    private void PlayAction()
    {
        gameObject.SetActive(true);
        transform.DOScale(1.2f,0.4f);
        star.transform.localPosition = Vector3.zero;
        star2.transform.localPosition = Vector3.zero;
        star3.transform.localPosition = Vector3.zero;
        star4.transform.localPosition = Vector3.zero;
        Vector3[] starPath =
        {
            Vector3.zero,
            Vector3.zero + new Vector3(100,125),
            new Vector3(200,50),
        };
        star.transform.DOLocalPath(starPath, 0.8f, PathType.CatmullRom, PathMode.Full3D, 10, null).SetEase(Ease.OutCirc);

        Vector3[] star2Path =
        {
            Vector3.zero,
            Vector3.zero + new Vector3(125,180),
            new Vector3(250,150),
        };
        star2.transform.DOLocalPath(star2Path, 0.85f, PathType.CatmullRom, PathMode.Full3D, 10, null).SetEase(Ease.OutCirc);

        Vector3[] star3Path =
{
            Vector3.zero,
            Vector3.zero + new Vector3(-100,125),
            new Vector3(-200,50),
        };
        // star3 and star4 mirror star and star2 across the vertical axis by negating x.
        star3.transform.DOLocalPath(star3Path, 0.8f, PathType.CatmullRom, PathMode.Full3D, 10, null).SetEase(Ease.OutCirc);

        Vector3[] star4Path =
        {
            Vector3.zero,
            Vector3.zero + new Vector3(-125,180),
            new Vector3(-250,150),
        };
        // Only star4 carries the completion callback. At 0.85 s it matches star2 and outlasts the
        // two 0.8 s paths, so every star has finished when they are hidden.
        star4.transform.DOLocalPath(star4Path, 0.85f, PathType.CatmullRom, PathMode.Full3D, 10, null).SetEase(Ease.OutCirc).OnComplete(()=>
        {
            star.gameObject.SetActive(false);
            star2.gameObject.SetActive(false);
            star3.gameObject.SetActive(false);
            star4.gameObject.SetActive(false);
            ActionOver();
        });
    }
    private void ActionOver()
    {
        text.DOFade(0,0.5f).OnComplete(()=> 
        {
            gameObject.SetActive(false);
        });
        
    }
}
