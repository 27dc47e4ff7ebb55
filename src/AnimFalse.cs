/*
 * Each time this object is enabled, it spawns a short-lived effect at lolipopanim, shakes the
 * gameplay camera, grows lolipopanim fivefold and back, then disables itself.
 */
using System;
using UnityEngine;

public class AnimFalse : MonoBehaviour
{
    public GameObject GamePlayCam;
    private void OnEnable()
    {
        CheckLastFrame();
    }
    private void CheckLastFrame()
    {
        GameObject effect = UnityEngine.Object.Instantiate(BoosterStrip.obj.lolipopanimeffect) as GameObject;
        effect.SetActive(true);
        UnityEngine.Object.Destroy(effect, 4f);
        iTween.ShakePosition(GamePlayCam, new Vector3(0.5f, 0.5f, 0f), 0.5f);
        effect.transform.position = BoosterStrip.obj.lolipopanim.transform.position;
        iTween.ScaleTo(BoosterStrip.obj.lolipopanim, iTween.Hash("x", 5, "y", 5, "time", 1f, "delay", 0f));
        // The one-second delay starts the shrink as the grow ends, so the pulse finishes at 1.4
        // seconds, just before the 1.5-second disable.
        iTween.ScaleTo(BoosterStrip.obj.lolipopanim, iTween.Hash("x", 1, "y", 1, "time", 0.4f, "delay", 1));
        Invoke("activeFalse", 1.5f);
    }
    private void activeFalse()
    {
        // Resets this object's own scale before it is disabled.
        gameObject.transform.localScale = Vector3.one * 3f;
        gameObject.SetActive(false);
    }
}
