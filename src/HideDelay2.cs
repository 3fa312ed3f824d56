/*
 * Works like HideDelay but counts frame time in Update, and after deactivating the object it
 * passes the object to OnComplete.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class HideDelay2 : MonoBehaviour
{
    float fDelay = -1.0f;
    float usedTime = 0;
    public delegate void DelayCallback(GameObject obj);
    public DelayCallback OnComplete;

    public void SetDelayTime(float fTime)
    {
        fDelay = fTime;
        usedTime = 0;
    }

    void Update()
    {
        if (fDelay < 0) return;
        usedTime += Time.deltaTime;
        if (usedTime >= fDelay)
        {
            // The object is already inactive when OnComplete runs, and the timer is idle again.
            gameObject.SetActive(false);
            fDelay = -1.0f;
            usedTime = 0;
            if (OnComplete != null)
                OnComplete(gameObject);
        }
    }
}
