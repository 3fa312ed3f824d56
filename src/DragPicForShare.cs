/*
 * Lets the user drag this object sideways between three stops, with index 0 at x = max_X, 1 at x =
 * 0 and 2 at x = -max_X, and rescales its children as it moves. OnDrag moves the object and picks
 * the index from the part of the range it is in. OnEndDrag applies a swipe step and calls
 * SetChildSelect, which either tweens or jumps to the stop. While a tween runs, bMove blocks
 * further selection and Update keeps SetChildScale in step. OnMoveComplete then shows the matching
 * selectList entry and reports the index.
 */
using SLua;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

[CustomLuaClass]
public class DragPicForShare : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler {

    public delegate void MoveCompleteDelegate(int index);
    public MoveCompleteDelegate onMoveComplete;
    public float max_X = 381;
    public float min_X = -381;

    public float max_Y;
    public float maxScale = 0.58f;
    public float minScale = 0.46f;
    public float min_Y = -30;

    public List<RectTransform> childList = new List<RectTransform>();

    public List<GameObject>  unSelectList = new List<GameObject>();
    public List<GameObject>  selectList = new List<GameObject>();

    public int nowSelectIndex = 1;

    public float moveDis = 50;

    public float sencetive = 1.0f;

    /// <summary>
    /// Pointer position at drag start; OnEndDrag measures the whole swipe from it, not from
    /// lastPos.
    /// </summary>
    private Vector2 startPos = new Vector2();
    // The pointer's position at the last OnDrag, so each OnDrag adds only its own movement.
    private Vector2 lastPos = new Vector2();

    /// <summary>
    /// True while a DOTween move is running; SetChildSelect sets it and OnMoveComplete clears it.
    /// </summary>
    private bool bMove = false;

	void Start () 
    {
	
	}

    public void OnBeginDrag(PointerEventData eventData)
    {
        startPos = eventData.position;
        lastPos = startPos;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 v= eventData.position;
        // The drag adds the pointer movement scaled by sencetive, then clamps x to the range min_X
        // to max_X.
        float newx = transform.localPosition.x + (v.x - lastPos.x) * sencetive;
        lastPos = v;
        if (newx >= max_X)
            newx = max_X;
        else if (newx <= min_X)
            newx = min_X;
        transform.localPosition = new Vector3(newx, transform.localPosition.y, transform.localPosition.z);

        // With the defaults, x above 190.5 selects 0, x below -190.5 selects 2, and anything else
        // selects 1.
        if (transform.localPosition.x > max_X / 2)
            nowSelectIndex = 0;
        else if (transform.localPosition.x < min_X / 2)
            nowSelectIndex = 2;
        else
            nowSelectIndex = 1;

        if (nowSelectIndex > 2)
            nowSelectIndex = 2;
        else if (nowSelectIndex < 0)
            nowSelectIndex = 0;
        SetChildScale();
        for (int i = 0; i < selectList.Count; i++)
        {
            selectList[i].SetActive(i == nowSelectIndex);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // A pointer travel to the right beyond moveDis steps the index down by one, and one to the
        // left steps it up by one; shorter swipes step 0.
        float dis = (eventData.position.x - startPos.x) * sencetive;
        int step = 0;
        if (dis > moveDis)
            step = -1;
        else if (dis < -moveDis)
            step = 1;
        else
            step = 0;
        bool bDoMove = true;
        // If the index already matches the zone x lies in, which OnDrag normally ensures, the step
        // is added; otherwise the zone's index wins. Example: from x = 0, a 100-pixel drag to the
        // right leaves x = 100, which is zone 1; step -1 then gives index 0 and a tween to 381.
        if (transform.localPosition.x > max_X / 2)
        {
            if (nowSelectIndex == 0)
                nowSelectIndex += step;
            else
                nowSelectIndex = 0;
        }
        else if (transform.localPosition.x < min_X / 2)
        {
            if (nowSelectIndex == 2)
                nowSelectIndex += step;
            else
                nowSelectIndex = 2;
        }
        else
        {
            if (nowSelectIndex == 1)
                nowSelectIndex += step;
            else
                nowSelectIndex = 1;
        }
        // Stepping past an end stop clamps the index and skips the tween, so SetChildSelect jumps
        // straight there. Example: a 250-pixel drag to the right from x = 0 reaches zone 0, and
        // step -1 gives -1, which is clamped to 0.
        if (nowSelectIndex > 2)
        {
            nowSelectIndex = 2;
            bDoMove = false;
        }
        else if (nowSelectIndex<0)
        {
            nowSelectIndex = 0;
            bDoMove = false;
        }
        SetChildSelect(nowSelectIndex, bDoMove);
    }

    public void OnMoveComplete()
    {
        bMove = false;
        SetChildScale();

        for (int i = 0; i < selectList.Count; i++)
        {
            selectList[i].SetActive(i == nowSelectIndex);
        }
        if (onMoveComplete != null)
            onMoveComplete(nowSelectIndex);
    }

    /// <summary>
    /// Child 0 grows from minScale toward maxScale as x rises to max_X, child 1 grows as x nears 0,
    /// and every later child grows as x falls toward -max_X. Each child's y moves from min_Y toward
    /// max_Y in the same ratio. Example with the defaults at x = 190.5: children 0 and 1 both get
    /// 0.52 and child 2 stays at 0.46.
    /// </summary>
    public void SetChildScale()
    {
        float scale = minScale;
        for (int i = 0; i < childList.Count; i++)
        {
            if (i == 0)
            {
                if (transform.localPosition.x <= 0)
                {
                    scale = minScale;
                    childList[i].transform.localScale = new Vector3(minScale, minScale, minScale);
                    childList[i].anchoredPosition = new Vector3(childList[i].anchoredPosition.x, min_Y, 0);
                }
                else
                {
                    scale = minScale + transform.localPosition.x / max_X * (maxScale - minScale);
                    childList[i].transform.localScale = new Vector3(scale, scale, scale);
                    childList[i].anchoredPosition = new Vector3(childList[i].anchoredPosition.x, min_Y + transform.localPosition.x / max_X * (max_Y - min_Y), 0);
                }
            }
            else if (i == 1)
            {
                if (transform.localPosition.x >= max_X || transform.localPosition.x <= min_X)
                {
                    scale = minScale;
                    childList[i].transform.localScale = new Vector3(minScale, minScale, minScale);
                    childList[i].anchoredPosition = new Vector3(childList[i].anchoredPosition.x, min_Y, 0);
                }
                else
                {

                    scale = minScale + (1 - Mathf.Abs(transform.localPosition.x) / max_X) * (maxScale - minScale);
                    childList[i].transform.localScale = new Vector3(scale, scale, scale);
                    childList[i].anchoredPosition = new Vector3(childList[i].anchoredPosition.x, min_Y + (1 - Mathf.Abs(transform.localPosition.x) / max_X) * (max_Y - min_Y), 0);
                }
            }
            else
            {
                if (transform.localPosition.x >= 0)
                {
                    scale = minScale;
                    childList[i].transform.localScale = new Vector3(minScale, minScale, minScale);
                    childList[i].anchoredPosition = new Vector3(childList[i].anchoredPosition.x, min_Y, 0);
                }
                else
                {
                    scale = minScale + (-transform.localPosition.x) / max_X * (maxScale - minScale);
                    childList[i].transform.localScale = new Vector3(scale, scale, scale);
                    childList[i].anchoredPosition = new Vector3(childList[i].anchoredPosition.x, min_Y + (-transform.localPosition.x) / max_X * (max_Y - min_Y), 0);
                }
            }
            // The matching unSelectList entry gets the reciprocal scale, for example 1 / 0.52 ≈
            // 1.92, so unSelectList needs at least as many entries as childList.
            unSelectList[i].transform.localScale = new Vector3(1 / scale, 1 / scale, 1 / scale);
        }
    }

    //0为居左 1 为居中 2为居右
    public bool SetChildSelect(int index,bool bDoMove = false)
    {
        // Returns false and changes nothing while a tween is running.
        if (bMove == true)
            return false;
        nowSelectIndex = index;
        if (bDoMove)
        {
            bMove = true;
            // The target x is max_X * (1 - index), which is 381, 0 or -381 with the defaults,
            // reached in 0.5 s.
            transform.DOLocalMoveX(max_X * (1 - index), 0.5f).onComplete = OnMoveComplete;
        }
        else
        {
            // Without a tween the object jumps to the stop and OnMoveComplete runs at once, so
            // onMoveComplete is still reported.
            transform.localPosition = new Vector3(max_X * (1 - index), transform.localPosition.y, transform.localPosition.z);
            OnMoveComplete();
        }
        return true;
    }

    void Update()
    {
        if (bMove == true)
        {
            SetChildScale();
        }
    }
}
