/*
 * Fades every Image and Text under this object, from the from alpha to the to alpha, with DOTween.
 * It turns the per-tween callbacks into one update callback per round and one finish callback.
 * ResetToBeginning restores the pose captured in Awake and makes the images opaque. The Hashtable
 * overload of PlayForward hands the fade to iTween instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using LuaInterface;
using SLua;

public class ITweenAlpha : MonoBehaviour
{
    public delegate void onLuaFuncDelegate();
    public delegate void onLuaFuncDelegateWithParam(GameObject go);

    /// <summary>
    /// The field is static, so all instances share it and it holds whichever instance awoke last.
    /// </summary>
    public static GameObject current;
    public float delay;
    [Range(0f, 1f)]
    public float from = 1f;
    [Range(0f, 1f)]
    public float to = 1f;
    public float duration = 1f;

    [HideInInspector]
    public onLuaFuncDelegateWithParam onUpdateCallback;
    [HideInInspector]
    public onLuaFuncDelegateWithParam onFinished;

    Vector3 m_beginPos;
    Vector3 m_beginRot;
    Vector3 m_beginScale;
    Image[] m_imgs;
    Text[] m_txts;

    List<UnityEngine.Object> m_lstObj;

    int m_tmpUpdateCnt;
    int m_tmpFinishCnt;

    public void SetOnUpdate(onLuaFuncDelegateWithParam del)
    {
        onUpdateCallback = del;
    }

    void Awake()
    {
        current = gameObject;
        m_beginPos = transform.localPosition;
        m_beginRot = transform.localEulerAngles;
        m_beginScale = transform.localScale;
        m_lstObj = new List<UnityEngine.Object>();
    }

    public void ResetToBeginning()
    {
        transform.localPosition = m_beginPos;
        transform.localEulerAngles = m_beginRot;
        transform.localScale = m_beginScale;
        // m_imgs stays null until PlayForward() runs. Images fade to alpha 1 with zero duration,
        // not to from, and texts are left alone.
        if (m_imgs != null && m_imgs.Length != 0)
        {
            for (int i = 0; i < m_imgs.Length; i++)
                m_imgs[i].DOFade(1, 0);
        }
    }

    public void PlayForward()
    {
        // The lists are rebuilt on each call and include this object's own Image and Text.
        m_imgs = gameObject.GetComponentsInChildren<Image>();
        m_txts = gameObject.GetComponentsInChildren<Text>();

        m_lstObj.Clear();
        m_lstObj.AddRange(m_imgs);
        m_lstObj.AddRange(m_txts);

        // With no Image or Text found, no tween starts and neither callback ever fires.
        m_tmpFinishCnt = 0;
        m_tmpUpdateCnt = 0;

        for (int i = 0; i < m_lstObj.Count; i++)
        {
            if (m_lstObj[i] as Image != null)
            {
                Image obj = m_lstObj[i] as Image;
                // Images first jump to from with a zero-duration fade; texts start from their
                // current alpha.
                obj.DOFade(from, 0);
                var tween = obj.DOFade(to, duration).SetEase(Ease.Linear);
                tween.onUpdate = SingleUpdate;
				tween.onComplete = SingleFinish;
            }
            else
            {
                var tween = (m_lstObj[i] as Text).DOFade(to, duration).SetEase(Ease.Linear);
                tween.onUpdate = SingleUpdate;
				tween.onComplete = SingleFinish;
            }
        }
    }

    /// <summary>
    /// Every tween calls this on each of its updates. onUpdateCallback fires once all of them have
    /// updated, and the count starts again for the next round.
    /// </summary>
    public void SingleUpdate()
    {
        m_tmpUpdateCnt++;
        if (m_tmpUpdateCnt == m_lstObj.Count)
        {
            m_tmpUpdateCnt = 0;
            OnLuaSetUpdate();
        }
    }

    public void SingleFinish()
    {
        m_tmpFinishCnt++;
        // onFinished runs once, when the last of this round's tweens completes.
        if (m_tmpFinishCnt == m_lstObj.Count)
            OnAnimationEnd();
    }

    public void PlayForward(Hashtable tb)
    {
        // This overload leaves the fade to iTween with the given Hashtable and uses none of the
        // counters or callbacks above.
        iTween.FadeTo(gameObject, tb);
    }

    void OnAnimationEnd()
    {
        if (onFinished != null)
            onFinished(gameObject);
    }

    void OnLuaSetUpdate()
    {
        if (onUpdateCallback != null)
            onUpdateCallback(gameObject);
    }
}
