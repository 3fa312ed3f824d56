/*
 * Counts a number shown in a Text on the same object upward from a start value to an end value. It
 * adds one step each time the interval elapses and reports each step through stepcallback.
 */
using SLua;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
[CustomLuaClass]
public class ChangeNumber : MonoBehaviour {

    public delegate void stepCallBack(GameObject go,float i, string s);
    public stepCallBack stepcallback;

    private float iparam;

    private float startNum;
    private float endNum;

    private bool bPause = false;

    private Text _text;
    private string sparam = "";

    public float interValStep = 0.0f;
    public float interValTime = 0.2f;
    private float countTime = 0;
    public string sPreStr = "";
    void Awake()
    {
        _text = gameObject.GetComponent<Text>();
        if (_text == null)
            _text = gameObject.AddComponent<Text>();
    }
	
	void Start () {
		
	}

    public static ChangeNumber Get(GameObject go)
    {
        ChangeNumber cn = go.GetComponent<ChangeNumber>();
        if (cn == null)
            cn = go.AddComponent<ChangeNumber>();
        return cn;
    }
	void Update () {
        if (bPause)
            return;
        // Only upward counts run: once startNum reaches endNum, Update does nothing. Example:
        // StartChange(0, 10, 4) with an interval of 0.2 shows 0, then 4, 8 and 10, the last step
        // clamped.
        if (startNum >= endNum)
            return;
        countTime += Time.deltaTime;
        if (countTime >= interValTime)
        {
            // The timer is set to 0 rather than reduced by the interval, so time left over in that
            // frame is dropped.
            countTime = 0;
            startNum += interValStep;
            if (startNum >= endNum)
                startNum = endNum;
            _text.text = sPreStr + startNum.ToString();
            if (stepcallback != null)
                stepcallback(this.gameObject, startNum,sparam);
        }
	}

    public void StartChange(float s, float e,float step)
    {
        bPause = false;
        startNum = s;
        endNum = e;
        interValStep = step;
        // countTime is not reset here, so the first step can come sooner than a full interval.
        _text.text = sPreStr + startNum.ToString();
    }

    public void SetPause(bool bSwitch)
    {
        bPause = bSwitch;
    }
}
