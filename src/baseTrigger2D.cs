using UnityEngine;
using SLua;

/// <summary>
/// Forwards 2D trigger events to delegates, passing only the other collider's object.
/// </summary>
[CustomLuaClass]
public class baseTrigger2D :  MonoBehaviour {
    private Rigidbody2D rigidbody2D;
	// Use this for initialization
	void Start () {
        this.rigidbody2D = this.gameObject.GetComponent<Rigidbody2D>();

        // A Rigidbody2D is added if missing, since Unity sends 2D trigger messages only when one
        // side has one. It is kinematic, so the object stays put and gravity does not pull it.
        if (this.rigidbody2D == null)
        {
            this.rigidbody2D = this.gameObject.AddComponent<Rigidbody2D>();
            this.rigidbody2D.isKinematic = true;
        }

	}

    public delegate void OnCollisionEnter(GameObject go);
    public delegate void OnCollisionExit(GameObject go);
    public delegate void OnCollisionStay(GameObject go);

    public OnCollisionEnter OnEnterCallBack;
    public OnCollisionStay OnStayCallBack;
    public OnCollisionExit OnExitCallBack; 

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (OnEnterCallBack != null)
        {
            OnEnterCallBack(coll.gameObject);
        }
    }

    private void OnTriggerStay2D(Collider2D coll)
    {
        if (OnStayCallBack != null)
        {
            OnStayCallBack(coll.gameObject);
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (OnExitCallBack != null)
        {
            OnExitCallBack(coll.gameObject);
        }
    }
}
