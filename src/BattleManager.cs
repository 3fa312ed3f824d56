/*
 * Turns mouse and keyboard input into calls on Lua battle functions through
 * UIManager.CallLuaFuncParam, and keeps click positions for Lua to read back. Key presses and
 * every left-button press are reported first. Then, unless paused, a press that starts outside 2D
 * UI is tracked: ClickScreen fires once in that press's frame, and the release stores the drag
 * vector that GetMoveDirIndex later reads.
 */
using System.Collections.Generic;
using UnityEngine;
using Utils;
using UI.Controller;
using SLua;

[CustomExLuaClass]
public class BattleManager : Singleton<BattleManager> {
    private Vector3 mousePosition = new Vector3(0f, 0f, 0f);

    private Vector3 startPos = new Vector3(0f, 0f, 0f);
    private Vector3 endPos = new Vector3(0f, 0f, 0f);
    private Vector3 offset = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// bClicked marks a press that began outside 2D UI; bDone keeps ClickScreen to one call per
    /// press and is cleared by each release.
    /// </summary>
    private bool bClicked = false;
    private bool bClickUI = false;
    private bool bDone = false;
    private bool _bPause = false;

    private Vector3 mousePos = new Vector3(0f,0f,0f);
    void Start()
    {
       
        
    }

	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            this.ClickMouseDown();
        }

        // The else-if chain reports at most one key per frame, with Space first. These reports and
        // ClickMouseDown come before the pause check, so Lua still gets them while paused.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            UIManager.CallLuaFuncParam("Battle:OnKeySpaceDown", "", 0);
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            UIManager.CallLuaFuncParam("Battle:OnKeDirectionArrow", "", DirectionType.UP);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            UIManager.CallLuaFuncParam("Battle:OnKeDirectionArrow", "", DirectionType.DOWN);
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            UIManager.CallLuaFuncParam("Battle:OnKeDirectionArrow", "", DirectionType.LEFT);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            UIManager.CallLuaFuncParam("Battle:OnKeDirectionArrow", "", DirectionType.RIGHT);
        }

        if (_bPause)
        {
            return;
        }

		if( Input.GetMouseButtonDown (0) )  //检测到鼠标按下  
        {  
			if(!UtilTools.ClickUI_2D())
            {  
                this.startPos = Input.mousePosition;
                this.startPos.z = 1f;
                this.bClicked = true;  
            }

		}
        else if( Input.GetMouseButtonUp (0) )    //检测鼠标松开  
        {   
            this.bDone = false;

            if (this.bClicked == true)  
            {   
                this.bClicked = false;
                this.endPos = Input.mousePosition;
                this.endPos.z = 3f;

                // 判断是否和UI有交互
                this.bClickUI = UtilTools.ClickUI_2D();
                // The UI test is repeated at release, so a drag that ends on UI is reported with
                // index 1 instead of 0.
                this.ClickUpScreen(this.bClickUI);
            }
            else 
            {   
                this.bClicked = false;                     
            }           
        } 

        if (this.bClicked == true && this.bDone == false)  
        {   
            this.bDone = true;
			if(!UtilTools.ClickUI_2D())
            { 
                this.bClickUI = false;
                this.bClicked = true;                 
                this.mousePosition = Input.mousePosition;
                this.mousePosition.z = 3f;

                this.ClickScreen(); 
            }
            else
                this.bClickUI = true;
        } 
 	}

    void ClickScreen()
    { 
        UIManager.CallLuaFuncParam("Battle:ClickScreen", "", 0);
    }

    void ClickUpScreen(bool bUI)
    {
        int nClickIndex = 0;
        if (bUI)
        {
            nClickIndex = 1;
        }

        // offset is in screen pixels: a press at (100, 200) released at (103, 195) gives (3, -5,
        // 2), the z coming from the two fixed depths.
        this.offset = this.endPos - this.startPos;
        UIManager.CallLuaFuncParam("Battle:ClickUpScreen", "", nClickIndex);
    }
    void ClickMouseDown()
    {
        this.mousePos = Input.mousePosition;
        UIManager.CallLuaFuncParam("Battle:ClickMouseDown", "", 0);
    }
    /// <summary>
    /// mousePos is taken on every left press, over UI or not; GetMousePosition instead returns
    /// mousePosition, which is set only for presses outside UI.
    /// </summary>
    public Vector3 GetClickMousePosition()
    {
        return mousePos;
    }
    private List<Vector3> _dirs = new List<Vector3>() { Vector3.zero,Vector3.up, Vector3.down, Vector3.left, Vector3.right };
    /// <summary>
    /// Returns 0 for no drag, else 1 to 4 for whichever of up, down, left or right has the smallest
    /// angle to offset, with z ignored. For (3, -5), down is about 31 degrees off and right about
    /// 59, so the result is 2. On a tie the strict &lt; keeps the earlier index.
    /// </summary>
    public int GetMoveDirIndex()
    {
        // 找出这两个向量最接近的方向
        int index = 0;
        float result = -999;
        this.offset.z = 0;

        // Unity's Vector3 == is approximate, so a tiny drag also counts as none.
        if (this.offset == new Vector3(0f, 0f, 0f))
        {
            return 0;
        }

        for (int i = 1; i < _dirs.Count; ++i)
        {
            float angle = Vector3.Angle(_dirs[i], this.offset);
            angle = Mathf.Abs(angle);

            if (result == -999)
            {
                result = angle;
                index = i;
            }
            if (angle < result)
            {
                result = angle;
                index = i;
            }

        }

        return index;
    }
    public Vector3 GetMousePosition()
    {
        return this.mousePosition;
    }
    /// <summary>
    /// The pause flag, the drag offset and the press positions are left as they are.
    /// </summary>
    public void Reset()
    {
        this.mousePosition = new Vector3(0f, 0f, 0f);
        this.bClicked = false;  
        this.bClickUI = false;  
        this.bDone = false; 
    }
    public void SetPause(bool bSwitch)
    {
        _bPause = bSwitch;
    }
    public bool IsPause()
    {
        return _bPause;
    }
    public void SetTimeScale(float value)
    {
        // This is global: it also scales Time.deltaTime, which FollowMove's smoothing relies on.
        Time.timeScale = value;
    }
}
