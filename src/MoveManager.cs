using UnityEngine;
using System.Collections.Generic;
using Utils;
using DG.Tweening;
using SLua;

public class MoveTargetData:PoolsCellBase
{
	public Transform tfPlayer;
	public Vector3 endPos=Vector3.zero;
	public bool bStartMove;
	public float speed;
	public float useTime;
	public MoveManager.MoveComplete onFinish;
	public int iParam;
}

/// <summary>
/// Runs at most one timed move per transform; the integer job ids come from NewID.
/// </summary>
[CustomExLuaClass]
public class MoveManager : Singleton<MoveManager> 
{
	/// <summary>
	/// iParam is the caller's value passed back unchanged.
	/// </summary>
	public delegate void MoveComplete(GameObject go,int iParam);

	private PoolsCellBase NewMoveTargetData()
	{
		return new MoveTargetData ();
	}
	public MoveManager()
	{
		// Pool of 15 cells: one is made now and the rest one per PoolsMgr.Update call.
		PoolsMgr.getInstance().InitPool("moveTargetData",NewMoveTargetData,null,15,true);
	}


	Dictionary<int, MoveTargetData>.Enumerator enumerator;
	Dictionary<int, MoveTargetData>.Enumerator enumerator2;
	private Dictionary<int,MoveTargetData> workerDic=new Dictionary<int,MoveTargetData>();
	float deltaTime;
	int id;
	MoveTargetData tmpData;
	List<int> _listData=new List<int>();
	/// <summary>
	/// Ids start at 1 and only grow, so -1 from Find can mean "no job".
	/// </summary>
	private int NewID()
	{
		id++;
		return id;
	}
	// 查找相同的对象，返回工作id
	private int Find(Transform tfGo)
    {
        enumerator2 = workerDic.GetEnumerator();
        while (enumerator2.MoveNext())
        {
            if (enumerator2.Current.Value.tfPlayer == tfGo)
            {
                return enumerator2.Current.Key;
            }
        }
        return -1;
    }

    public void StartMove(GameObject go, Vector3 toPos, float speed, MoveComplete onFinish, int iParam)
	{
        if (go == null)
        {
            Debug.LogError("MoveManager:StartMove  error !!  go is null");
            return;
        }

		MoveTargetData data = null;
		// A second StartMove on the same object reuses its job and id, replacing target, speed and
		// callback.
		int workid = Find(go.transform);
		if (workid == -1) {
			//if has some isActive is false
			data = (MoveTargetData)PoolsMgr.getInstance ().GetOne ("moveTargetData");
			workid = NewID ();
			//add worker dictory
			workerDic.Add(workid,data);
		} else {
			data = workerDic[workid];
		}
		data.tfPlayer = go.transform;
		data.speed = speed;
		data.endPos = toPos;
		data.bStartMove = true;
		data.onFinish = onFinish;
		data.iParam = iParam;
		// Zero speed gets a huge duration instead of dividing by zero; the object then stays put
		// until stopped.
		if (Mathf.Approximately (speed, 0)) {
			// 给个最大时间
			data.useTime = 999999;
		} else {
			// Duration is distance over speed in local space. Example: from (0,0,0) to (3,4,0) at
			// speed 2 takes 2.5 s.
			data.useTime = Vector3.Distance (data.tfPlayer.localPosition, toPos) / speed;
		}
	}

    /// <summary>
    /// While paused the remaining time does not count down, so the move resumes with the same time
    /// left.
    /// </summary>
    public void PauseMove(int id,bool bPause)
    {
        if (workerDic.ContainsKey(id))
        {
            workerDic[id].bStartMove = !bPause;
        }
    }

    public void PauseMove(GameObject go, bool bPause)
    {
        int id= Find(go.transform);
        if (id != -1)
        {
            PauseMove(id, bPause);
        }

    }

	public void StopMove(int id)
	{
		if (workerDic.ContainsKey (id)) {
			workerDic [id].bStartMove = false;
			PoolsMgr.getInstance().RecycleOne(workerDic[id]);
			workerDic.Remove (id);
		}
	}

	public void StopMove(GameObject go)
    {
        int id = Find(go.transform);
        if (id != -1)
        {
            StopMove(id);
        }
    }

    void Update()
	 {
		deltaTime = Time.deltaTime;
		// Finished jobs are collected and removed after the loop, and their callbacks run there,
		// because a Dictionary cannot be changed while it is enumerated and a callback may start
		// or stop moves.
		enumerator=workerDic.GetEnumerator();
		_listData.Clear ();
		int len = workerDic.Count;
		for (int i = 0; i < len; i++) {
			if (enumerator.MoveNext ()) {
				tmpData = enumerator.Current.Value;
				if (tmpData.bStartMove) {
					tmpData.useTime -= deltaTime;
					// A destroyed transform drops the job without calling onFinish.
					if (tmpData.tfPlayer == null) {
						_listData.Add (enumerator.Current.Key);
					} else if (tmpData.useTime < 0) {
						_listData.Add (enumerator.Current.Key);
						// On time-out the object snaps exactly to endPos before the callback, so
						// rounding in the per-frame steps leaves no gap.
						tmpData.tfPlayer.localPosition = tmpData.endPos;
						tmpData.bStartMove = false;
					} else {
						// Each step is speed * deltaTime along the remaining direction. The
						// normalized zero vector is zero, so an object already at the target does
						// not move.
						tmpData.tfPlayer.localPosition +=
							(tmpData.endPos - tmpData.tfPlayer.localPosition).normalized * (tmpData.speed * deltaTime);
					}
				}
			}
		}


		if (_listData.Count > 0) {
			int len2 = _listData.Count;
			for (int i = 0; i < len2; i++) {
				// An earlier callback may have stopped this job, or restarted it on a new target.
				if (!workerDic.TryGetValue (_listData [i], out tmpData) || (tmpData.bStartMove && tmpData.tfPlayer != null))
					continue;
				PoolsMgr.getInstance().RecycleOne(tmpData);
				workerDic.Remove (_listData [i]);
				// Clearing the reference keeps the pooled cell from holding the transform; the job is
				// gone first, so a callback that moves the same object starts a new one.
				Transform tfPlayer = tmpData.tfPlayer;
				tmpData.tfPlayer = null;
				if (tfPlayer != null && tmpData.onFinish != null) {
					tmpData.onFinish (tfPlayer.gameObject, tmpData.iParam);
				}
			}
		}
	}

	/// <summary>
	/// Drops all jobs without calling onFinish.
	/// </summary>
	public void ClearWorker()
	{
		workerDic.Clear ();
	}
}
