/*
 * Keeps this object at a fixed offset from a target Transform, either snapping to it each frame
 * or, with delay on, easing toward it. SetFollowTarget sets the target and places the object at
 * once, and SetPauseMove freezes it.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class FollowMove :  MonoBehaviour {
    Transform _followTar;
    bool bPause = false;
    bool bDelay = false;
    Vector3 _targetLastPos = new Vector3(0f, 0f, 0f);
    public float moveSpeed = 1f;
    Vector3 _offset;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(bPause == true)
        {
            return;
        }

	    if (_followTar)
        {
            if (bDelay == false)
            {
                this.transform.position = new Vector3(this._followTar.position.x + _offset.x,
                   this._followTar.position.y + _offset.y, this._followTar.position.z + _offset.z);
            }
            else
            {
                Vector3 targetPos = new Vector3(this._followTar.position.x + _offset.x,
                        this._followTar.position.y + _offset.y, this._followTar.position.z + _offset.z);
                // Each frame closes the fraction deltaTime × moveSpeed of the gap, about 1/60 at
                // 60 fps with moveSpeed 1; Lerp clamps that fraction at 1, which snaps.
                this.transform.position = Vector3.Lerp(this.transform.position, targetPos, Time.deltaTime * moveSpeed); 
            }
        }
	}

    public void SetFollowTarget(Transform tar, Vector3 offset)
    {
        this._followTar = tar;
        this._offset = offset;
        this._targetLastPos = tar.position;
        this.transform.position = tar.position + offset;
    }
    public void SetPauseMove(bool bSwitch)
    {
        this.bPause = bSwitch;
    }

    public void SetDelay(bool bSwitch)
    {
        this.bDelay = bSwitch;
    }
}
