/*
 * Deactivates this object once the time given to SetDelayTime has passed, counted in fixed steps;
 * a negative delay, the initial state, leaves it idle.
 */
using UnityEngine;

public class HideDelay : MonoBehaviour
{
    float fDelay = -1.0f;
    float usedTime = 0;

    public void SetDelayTime(float fTime)
    {
        fDelay = fTime;
        usedTime = 0;
    }

    void FixedUpdate()
    {
        if (fDelay < 0) return;

        usedTime += Time.fixedDeltaTime;
        if (usedTime >= fDelay)
        {
            gameObject.SetActive(false);
            fDelay = -1.0f;
            usedTime = 0;
        }
    }
}
