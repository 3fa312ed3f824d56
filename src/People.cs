/*
 * Physics body for a character whose collision events are passed out through delegates. Awake
 * makes sure a Rigidbody and a BoxCollider exist, which Jump and SetConstraints then use directly.
 * StandFollowTarget switches status to 2, after which Update ties the object to the target, and
 * SetForbidTrigger mutes every collision callback and trigger log.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class People :  MonoBehaviour {
    public DelegateCollisionEnter OnEnterCallBack;
    public DelegateOnCollisionStay OnStayCallBack;
    public DelegateOnCollisionExit OnExitCallBack;

    public Rigidbody _rigidbody;
    public BoxCollider _boxCollider;
    public int status;
    public int moveStatus;
    Transform _followTar;

    public delegate void DelegateCollisionEnter(GameObject go, GameObject tar);
    public delegate void DelegateOnCollisionExit(GameObject go, GameObject tar);
    public delegate void DelegateOnCollisionStay(GameObject go, GameObject tar);

    public bool bForbidTirgger=false;
	// Use this for initialization
	void Awake ()
    {
        // Compared with == null, not ??, so that Unity's null for a missing component counts.
        this._rigidbody =    this.gameObject.GetComponent<Rigidbody>();
        // A Rigidbody added here takes Unity's defaults, including gravity.
        if (this._rigidbody == null) this._rigidbody = this.gameObject.AddComponent<Rigidbody>();
        this._boxCollider =  this.gameObject.GetComponent<BoxCollider>();
        if (this._boxCollider == null) this._boxCollider = this.gameObject.AddComponent<BoxCollider>();
    }
	
	// Update is called once per frame
	void Update () {
        // Status 2 stands on the target: it copies the target's x, z and rotation but keeps its
        // own height. Once the target is destroyed it stays where it is.
        if (this.status == 2)
        {
            if (this._followTar != null)
            {
                this.transform.rotation = this._followTar.rotation;
                this.transform.position = new Vector3( this._followTar.position.x,  this.transform.position.y,  this._followTar.position.z);
            }
        }
	}

    /// <summary>
    /// 跳跃指定方向的
    /// </summary>
    /// <param name="v3">方向</param>
    /// <param name="force">系数</param>
    public void Jump(Vector3 v3, float force)
    {
        this.moveStatus = 2;
        // Impulse mode applies the whole force at once, changing the velocity by v3 × force
        // divided by the body's mass.
        this._rigidbody.AddForce(v3 * force , ForceMode.Impulse);
    }

    /// <summary>
    /// target must not be null, since its rotation is read at once. Nothing in this class sets
    /// status back, so following lasts until other code changes it.
    /// </summary>
    public void StandFollowTarget(Transform target)
    {
        this.status = 2;
        this._followTar = target;
        this.transform.rotation = this._followTar.rotation;
    }

    public void LookRotation(Vector3 v3)
    {
        this.transform.rotation = Quaternion.LookRotation(v3);
    }

    /// <summary>
    /// value is read as RigidbodyConstraints flags: for example 4 (freeze position Y) plus 112
    /// (freeze rotation) gives 116.
    /// </summary>
    public void SetConstraints(int value)
    {
        this._rigidbody.constraints = (RigidbodyConstraints)value;
    }
    /// <summary>
    /// While true, the three collision callbacks and the trigger logs are skipped; the physics
    /// itself still acts.
    /// </summary>
    public void SetForbidTrigger(bool bSwitch)
    {
        this.bForbidTirgger = bSwitch;
    }



    /// <summary>
    /// Each callback gets this object first and the other object second.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        if (bForbidTirgger == true)
        {
            return;
        }
        if (this.OnEnterCallBack != null)
        {
            this.OnEnterCallBack(this.gameObject, collision.gameObject);
        }
    }

    private void OnCollisionStay(Collision collision)
    {
        if (this.bForbidTirgger == true)
        {
            return;
        }

        if (this.OnStayCallBack != null)
        {
            this.OnStayCallBack(this.gameObject, collision.gameObject);
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (this.bForbidTirgger == true)
        {
            return;
        }

        Debug.Log("我出来了！" + collision.collider.name);
        if (this.OnExitCallBack != null)
        {
            this.OnExitCallBack(this.gameObject, collision.gameObject);
        }
    }


    /// <summary>
    /// Trigger messages are only logged here; no delegate is called.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {

        if (this.bForbidTirgger == true)
        {
            return;
        }

        Debug.Log("OnTriggerEnter"+ other.name);
    }

    /// <summary>
    /// Nothing follows the check, so staying in a trigger has no effect.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (this.bForbidTirgger == true)
        {
            return;
        }


    }

    void OnTriggerExit(Collider other)
    {

        if (this.bForbidTirgger == true)
        {
            return;
        }

        Debug.Log("OnTrigger Exit" + other.name);
    }



}
