/*
 * Drives one flower sprite in the game-over burst. Start picks a single random spin axis, and
 * Update turns the flower 20 degrees about it each frame. Init launches it sideways and upward,
 * then drops it, fades it and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Flower : MonoBehaviour
{
    public Image img;
    private float x, y, z;

    // Start is called before the first frame update
    void Start()
    {
        int num=Random.Range(0,3);
        switch (num)
        {
            // x轴
            case 0: x = 1; break;
            // y轴
            case 1: y = 1; break;
            // z轴
            case 2: z = 1; break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(x, y, z), 20);
    }

    public void Init(bool right)
    {
        int num = 1;
        // 左右飞
        if (!right)
            num = -num;
        // 随机使用哪张图片
        int img_num = Random.Range(1, 11);
        // img_num runs from 1 to 10 because the integer Random.Range excludes its upper bound, and
        // the sprite is loaded from Resources under that number.
        img.sprite = Resources.Load<Sprite>("Texture/Flower/" + img_num);
        // 先炸起来
        Vector3 endPos = transform.localPosition + new Vector3(num * Random.Range(0, 700), Random.Range(-300, 900), 0);
        // 然后落下去
        transform.DOLocalMove(endPos, 0.5f).OnComplete(() =>
        {
            Vector3 tempPos = transform.localPosition + new Vector3(0, -360, 0);
            transform.DOLocalMove(tempPos, 1.2f);
            img.DOFade(0, 1);
            Invoke("ActionOver", 1.2f);
        });
    }

    private void ActionOver()
    {
        Destroy(gameObject);
    }
}
