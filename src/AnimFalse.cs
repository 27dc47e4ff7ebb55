using System;
using UnityEngine;

public class AnimFalse : MonoBehaviour
{
    public GameObject GamePlayCam;
    private void OnEnable()
    {
        this.CheckLastFrame();
    }
    private void CheckLastFrame()
    {
        GameObject gameObject = UnityEngine.Object.Instantiate(BoosterStrip.obj.lolipopanimeffect) as GameObject;
        gameObject.SetActive(true);
        // Each enable spawns a new clone, so each is destroyed after 4 s.
        UnityEngine.Object.Destroy(gameObject, 4f);
        iTween.ShakePosition(this.GamePlayCam, new Vector3(0.5f, 0.5f, 0f), 0.5f);
        gameObject.transform.position = BoosterStrip.obj.lolipopanim.transform.position;
        iTween.ScaleTo(BoosterStrip.obj.lolipopanim, iTween.Hash(new object[]
        {
            "x",
            5,
            "y",
            5,
            "time",
            1f,
            "delay",
            0f
        }));
        // The 1 s delay equals the first tween's time, so the shrink starts as the grow ends.
        iTween.ScaleTo(BoosterStrip.obj.lolipopanim, iTween.Hash(new object[]
        {
            "x",
            1,
            "y",
            1,
            "time",
            0.4f,
            "delay",
            1
        }));
        // 1.5 s comes after both scale tweens end at 1.4 s.
        base.Invoke("activessfalse", 1.5f);
    }
    private void activessfalse()
    {
        this.gameObject.transform.localScale = Vector3.one * 3f;
        this.gameObject.SetActive(false);
    }
}
