/*
 * Tests the pooling code: BigNumberPool's static API and the named pools of the PoolsMgr
 * singleton. Assertions compare object identity to see which instance a pool hands back. They read
 * errors to see when a pool runs dry or a pool name is unknown.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PoolTests : SceneTest
    {
        class Cell : PoolsCellBase { }

        [Fact]
        public void BigNumberPoolHandsOutRecyclesOnceAndGrowsWithAnError()
        {
            BigNumberPool.getInstance();
            var a = BigNumberPool.New(false, "123456789012345678901234567890");
            var b = BigNumberPool.Copy(true, a);
            Assert.Equal("123456789012345678901234567890", a.ToString());
            Assert.Equal(a.ToString(), b.ToString());
            Host.Frame(1 / 60f);
            BigNumberPool.Recycle(a);
            // Recycling a twice must not put it into the pool twice.
            BigNumberPool.Recycle(a);
            // Draining the pool gives a and b back once each, then it runs dry, logs and goes on.
            int seenA = 0, seenB = 0;
            BigNumber n = null;
            // b was never recycled by hand, yet it is expected to come out exactly once.
            while (errors.Count == 0)
            {
                n = BigNumberPool.GetOne(false);
                seenA += n == a ? 1 : 0;
                seenB += n == b ? 1 : 0;
            }
            Assert.Equal((1, 1), (seenA, seenB));
            // The instance handed out after the pool runs dry holds zero.
            Assert.Equal("0", n.ToString());
        }

        [Fact]
        public void InitPoolPerFrameMakesOneCellAFrameUpToTheCount()
        {
            int made = 0;
            // Count 4 with the per-frame flag: one cell is built at once, one more each frame, and
            // none beyond 4.
            PoolsMgr.getInstance().InitPool("cells", () => { made++; return new Cell(); }, null, 4, true);
            Assert.Equal(1, made);
            Host.Frame(1 / 60f);
            Assert.Equal(2, made);
            Frames(5);
            Assert.Equal(4, made);
        }

        [Fact]
        public void CellsMoveBetweenTheListsAndDeletePoolDeletesEveryCell()
        {
            var pools = PoolsMgr.getInstance();
            var deleted = new List<PoolsCellBase>();
            pools.InitPool("cells", () => new Cell(), deleted.Add, 2, false);
            var a = pools.GetOne("cells");
            var b = pools.GetOne("cells");
            // A third GetOne on a pool sized 2 still returns a new, distinct cell.
            var c = pools.GetOne("cells");
            Assert.Equal(3, new HashSet<PoolsCellBase> { a, b, c }.Count);
            pools.RecycleOne(a);
            pools.RecycleOne(a);
            Assert.Same(a, pools.GetOne("cells"));
            // a was queued only once, so the next GetOne builds a fourth cell.
            Assert.NotSame(a, pools.GetOne("cells"));
            pools.RecyclePool("cells");
            // RecyclePool returns every handed-out cell, and b comes back first.
            Assert.Same(b, pools.GetOne("cells"));

            Assert.Null(pools.GetOne("missing"));
            Assert.Contains(errors, e => e.Contains("missing"));

            pools.DeletePool("cells");
            // Four cells exist: a, b, c and the one built by the second GetOne after recycling.
            // Each of them reaches the delete callback.
            Assert.Equal(4, deleted.Count);
            Assert.Null(pools.GetOne("cells"));
        }
    }
}
