/*
 * Named pools of PoolsCellBase cells that callers check out and return instead of allocating new
 * ones. InitPool registers a pool with its create and delete functions and fills it to a target
 * count, either at once or one cell per Update call. GetOne moves a cell from the inactive to the
 * active list, creating one when none is free, and RecycleOne and RecyclePool move cells back.
 * DeletePool and ClearData drop pools, passing each cell to the delete function. Cells find their
 * pool again through the poolName stamped on them when they are created.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SLua;

public abstract class PoolsCellBase
{
    //每个Cell都有自己所属的对象池名
    public string poolName;
}

/// <summary>
/// count is the target that InitPool and Update fill to; cells made by GetOne beyond it are kept
/// too, so active plus inactive can exceed it.
/// </summary>
public class PoolsOnePool
{
    // 对象池名称
    public string poolName;
    //创建对象池中的对象的函数
    public PoolsMgr.CreateCellDelegate createCellFunc;
    //删除对象池中的对象的函数
    public PoolsMgr.DeleteCellDelegate deleteCellFunc;
    // 对象池持有对象数量
    public int count;
    //对象池大小
    public int poolSize;
    // 对象池的对象是否创建完毕 
    public bool createComplete;
    // 激活对象列表
    public List<PoolsCellBase> list_active;
    // 非激活对象列表
    public List<PoolsCellBase> list_unactive;
}

[CustomExLuaClass]
public class PoolsMgr : Utils.Singleton<PoolsMgr>
{
    // 对象池集合
    Dictionary<string, PoolsOnePool> pool = new Dictionary<string, PoolsOnePool>();

    Dictionary<string, PoolsOnePool>.Enumerator tmpEn;
    PoolsCellBase tmpNewCell;
    PoolsOnePool tmpPool;

    /// <summary>
    /// Each call adds at most one cell to each unfinished pool. A pool of 15 made with
    /// bCreatePerFrame true gets 1 cell in InitPool and the other 14 over the next 14 calls, and
    /// the call after that marks it complete. Cells created by GetOne count toward the target, so
    /// creation can finish early.
    /// </summary>
    public void Update()
    {
        //对池中等待创建的对象，每次Update只创建一个-------------------------------------------------------------开始
        this.tmpEn = this.pool.GetEnumerator();

        if (this.pool.Count > 0)
        {
           while( this.tmpEn.MoveNext())
           {
                this.tmpPool = this.tmpEn.Current.Value;

                if (this.tmpPool.createComplete == false)
                {
                    // 不需要创建 就设置 为完成
                    if (this.tmpPool.list_active.Count + this.tmpPool.list_unactive.Count >= this.tmpPool.count)
                    {
                        this.tmpPool.createComplete = true;
                    }
                    else
                    {
                        //创建新的Cell
                        this.tmpNewCell = this.tmpPool.createCellFunc();
                        this.tmpNewCell.poolName = this.tmpPool.poolName;

                        //将新的Cell加入未激活池
                        this.tmpPool.list_unactive.Add(this.tmpNewCell);
                    }
                }
           }
        }
        //对池中等待创建的对象，每次Update只创建一个-------------------------------------------------------------结束
    }

    public delegate PoolsCellBase CreateCellDelegate();
    public delegate void DeleteCellDelegate(PoolsCellBase cell);
    // 初始化对象池
    public void InitPool(string poolName, CreateCellDelegate createFunc, DeleteCellDelegate deleteFunc, int createCount, bool bCreatePerFrame)
    {
        //创建对象池--------------------------------------------------------------------开始
        if (!this.pool.ContainsKey(poolName))
        {
            //创建一个新的对象池，并把必要数据写入
             PoolsOnePool oPool = new PoolsOnePool();
             oPool.poolName = poolName;
             oPool.count = createCount;

             //创建列表对象
             oPool.list_active = new List<PoolsCellBase>();
             oPool.list_unactive = new List<PoolsCellBase>();

             //将创建对象和删除对象的方法传入
             oPool.createCellFunc = createFunc;
             oPool.deleteCellFunc = deleteFunc;

             //把新的对象池加入池字典
             this.pool.Add(poolName, oPool);

            //创建对象池中的初始对象，当bCreatePerFrame为false时，会不间断创建createCount个数量的对象，当为true时，每Update一次会创建一个对象，直到达成createCount个数量
             if (createCount > 0)
             {
                //填充列表
                 for (int i = 0; i < createCount; i++)
                 {
                     PoolsCellBase oCell = createFunc();

                     // A null result is not added, which leaves the pool short; createComplete
                     // starts false, so Update tries to top it up.
                     if (oCell != null)
                     {
                         oCell.poolName = poolName;
                         oPool.list_unactive.Add(oCell);
                     }

                     if (bCreatePerFrame)
                     {
                         break;
                     }
                 }
             }
        }
        else
        {
            // For an existing pool the create and delete functions are kept and bCreatePerFrame is
            // ignored. If the pool holds fewer cells than createCount, that becomes the new target
            // and per-Update creation restarts; otherwise nothing changes.
            PoolsOnePool pool = this.pool[poolName];
            int totalCount = pool.list_active.Count + pool.list_unactive.Count;
            if (totalCount < createCount)
            {
                pool.count = createCount;
                pool.createComplete = false;
            }
        }
        //创建对象池--------------------------------------------------------------------结束
    }

    //从对象池拿到一个对象池节点对象
    public PoolsCellBase GetOne(string poolName)
    {
        //对象池存在---------------------------------------------------------开始
        if (this.pool.ContainsKey(poolName))
        {
            //定位到具体的对象池
            PoolsOnePool tmpPool = this.pool[poolName];
            PoolsCellBase tmpOb;

            /* 将未激活列表的第一个元素取出,设为激活状态，并且放入激活列表
             * 对象池的数量会越来越大，例，最初创建对象池时仅仅创建了10个对象，
             * 那么随着被放进去的对象越来越多，激活列表和非激活列表的数量之和也会超过10，
             * 但是此时除了激活对象池所占内存比较大之外，已经被回收的非激活对象池里，也会有大量废弃的对象，
             * 当游戏进入其他场景时，要记得通过当前类提供的DeletePool接口将对象池清理
             * */
            if (tmpPool.list_unactive.Count > 0)
            {
                // Cells come back holding whatever fields they had when recycled, so callers must
                // set every field they use.
                tmpOb = tmpPool.list_unactive[0];
                //激活
                tmpPool.list_unactive.Remove(tmpOb);
                tmpPool.list_active.Add(tmpOb);

                return tmpOb;
            }

            //如果池中无可用的对象，则创建一个新的并且返回
            PoolsCellBase newOb = tmpPool.createCellFunc();
            // With no free cell the pool grows; the new cell goes straight to the active list.
            newOb.poolName = tmpPool.poolName;
            tmpPool.list_active.Add(newOb);

            return newOb;
        }
        else
        {
            //如果不存在则返回空
            Debug.LogError("GetObj --- 并没有一个名为 " + poolName + " 的对象池！");

            // Callers must handle null for a pool name that was never registered or was already
            // deleted.
            return null;
        }
        //对象池存在---------------------------------------------------------结束
        
    }

    //回收一个对象
    public void RecycleOne(PoolsCellBase obj)
    {
        //能否找到对应对象池---------------------------------------------------开始
        if (this.pool.ContainsKey(obj.poolName))
        {
            PoolsOnePool tmpPool = this.pool[obj.poolName];

            // obj must not be null. A cell missing from the active list is still added to the
            // inactive list, and the Contains check keeps a cell recycled twice from appearing
            // twice.
            if (tmpPool.list_active.Contains(obj))
            {
                tmpPool.list_active.Remove(obj);
            }

            if (!tmpPool.list_unactive.Contains(obj))
            {
                tmpPool.list_unactive.Add(obj);
            }
        }
        else
        {
            Debug.LogError("PoolsMgr:RecycleObj() --- 并没有一个名为 " + obj.poolName + " 的对象池！");
        }
        //能否找到对应对象池---------------------------------------------------结束

        
    }

    public void RecyclePool(string poolName)
    {
        if (this.pool.ContainsKey(poolName))
        {
            PoolsOnePool tmpPool = this.pool[poolName];
            PoolsCellBase tmpOb;
            // The active cells are copied first because removing from list_active while walking it
            // by index would skip cells.
            List<PoolsCellBase> array = new List<PoolsCellBase>();
            for (int i = 0; i < tmpPool.list_active.Count; i++)
            {
                array.Add(tmpPool.list_active[i]);
            }

            for (int i = 0; i < array.Count; i++)
            {
                tmpOb = array[i];
                tmpPool.list_active.Remove(tmpOb);
                tmpPool.list_unactive.Add(tmpOb);
            }
        }
    }

    /// <summary>
    /// 清除所有
    /// </summary>
    public void ClearData()
    {
        // Keys are copied because DeletePool removes entries, and a dictionary cannot change while
        // its keys are enumerated.
        List<string> keys = new List<string>(this.pool.Keys);

        for (int i = 0; i < keys.Count; i++)
        {
            DeletePool(keys[i]);
        }
    }

    //删除一个对象池
    public void DeletePool(string poolName)
    {
        if (this.pool.ContainsKey(poolName))
        {
            PoolsOnePool tmpPool = this.pool[poolName];

            // Without a delete function the cells are just dropped from the lists; inactive cells
            // are handed over before active ones.
            if (tmpPool.deleteCellFunc != null)
            {
                for (int i = 0; i < tmpPool.list_unactive.Count; i++)
                {
                    tmpPool.deleteCellFunc(tmpPool.list_unactive[i]);
                }

                for (int i = 0; i < tmpPool.list_active.Count; i++)
                {
                    tmpPool.deleteCellFunc(tmpPool.list_active[i]);
                }
            }
            tmpPool.list_active.Clear();
            tmpPool.list_unactive.Clear();
            // Cells still held by callers keep their poolName, so recycling one later logs an
            // error unless a pool of that name is made again.
            this.pool.Remove(poolName);
        }
    }
}
