/*
 * Keeps reusable BigNumber objects in static lists that every caller shares. GetOne moves one
 * number from the inactive list to the active list, New and Copy then set its value, and Recycle
 * moves it back. A caller can ask for a number to be queued, and Update then recycles everything
 * in the queue.
 */
using System;
using SLua;
using System.Collections.Generic;
using UnityEngine;
[CustomLuaClass]
public class BigNumberPool : Utils.Singleton<BigNumberPool>
{
    static List<BigNumber> _unAcitvePool = new List<BigNumber>();
    static List<BigNumber> _acitvePool = new List<BigNumber>();
    static List<BigNumber> _recycleNextFrame = new List<BigNumber>();

    void Update()
    {
        if(_recycleNextFrame.Count == 0)
             return;
        for(int i=0;i<_recycleNextFrame.Count;i++)
             Recycle(_recycleNextFrame[i]);
        _recycleNextFrame.Clear();
    }
    //让后先创建1024个大数备用
    public static void NewTargetToPool()
    {
        // Each call appends another 1024 numbers, each flagged bUsePool and given its own 256-char
        // buffer.
        for(int i=0;i<1024;i++)
        {
            BigNumber newng = new BigNumber("0");
            newng.bUsePool = true;
            newng.InitFromPool(new char[256]);
            _unAcitvePool.Add(newng);
        }
    }

    public static BigNumber GetOne(bool bRecycleNextFrame)
    {
        if(_unAcitvePool.Count == 0)
        {
            // The error is logged only when numbers are still out, so the first fill of an empty
            // pool is silent.
            if(_acitvePool.Count != 0)
                Debug.LogError("严重警告！！ 又申请了1024个大数,  请检查内存泄露， 有大数没有回收");
             NewTargetToPool();
        }
        BigNumber newng = _unAcitvePool[0];
        _unAcitvePool.RemoveAt(0);
        _acitvePool.Add(newng);
        if(bRecycleNextFrame)
           _recycleNextFrame.Add(newng);
        return newng;
    }

    public static BigNumber Copy(bool bRecycleNextFrame,BigNumber value)
    {
        BigNumber newng = GetOne(bRecycleNextFrame);
        newng.SetValue(value);
        return newng;
    }

    public static BigNumber New(bool bRecycleNextFrame,string value)
    {
        BigNumber newng = GetOne(bRecycleNextFrame);
        newng.SetValue(value);
        return newng;
    }

    public static void Recycle(BigNumber big)
    {
        // Only active numbers move back, so a second Recycle of the same number, or of one not
        // taken from here, does nothing.
        if(_acitvePool.Contains(big))
        {
            _acitvePool.Remove(big);
            _unAcitvePool.Add(big);
        }
    }
}
