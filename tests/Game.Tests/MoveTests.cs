/*
 * Checks the movement helpers: FollowMove, the MoveManager singleton, People's rigidbody and
 * collision hooks, and baseTrigger2D. Each test builds objects, calls the component's API,
 * advances time with Host.Frame or Frames, and then asserts positions and the order of callbacks.
 * MoveManager is reached through getInstance, so every test that moves objects uses the same
 * manager. Several tests destroy a followed or moving object partway through and expect no error
 * to be logged.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MoveTests : SceneTest
    {
        [Fact]
        public void FollowMoveSnapsEasesPausesAndStops()
        {
            var target = new GameObject("target").transform;
            target.position = new Vector3(1, 2, 3);
            var follower = Make<FollowMove>();
            // Setting the target places the follower at target plus offset before any frame runs:
            // (1,2,3) + (0,1,0) = (1,3,3).
            follower.SetFollowTarget(target, new Vector3(0, 1, 0));
            Assert.Equal(new Vector3(1, 3, 3), follower.transform.position);
            target.position = new Vector3(5, 2, 3);
            Host.Frame(1 / 60f);
            Assert.Equal(new Vector3(5, 3, 3), follower.transform.position);

            // With delay on, one 0.5 s frame leaves the follower midway from x 5 to x 11, at 8.
            follower.SetDelay(true);
            target.position = new Vector3(11, 2, 3);
            Host.Frame(0.5f);
            Assert.Equal(new Vector3(8, 3, 3), follower.transform.position);

            follower.SetPauseMove(true);
            Host.Frame(0.5f);
            Assert.Equal(new Vector3(8, 3, 3), follower.transform.position);

            follower.SetPauseMove(false);
            // After the target is destroyed, the follower stays where it was and logs no error.
            Object.DestroyImmediate(target.gameObject);
            Host.Frame(0.5f);
            Assert.Equal(new Vector3(8, 3, 3), follower.transform.position);
            Assert.Empty(errors);
        }

        [Fact]
        public void MoveManagerArrivesExactlyAtTheEndAndCallsBack()
        {
            var go = new GameObject("mover");
            var calls = new List<(GameObject, int)>();
            // The third argument behaves as a speed here: 5 units at 2 units/s takes 2.5 s. After
            // 24 frames of 0.1 s (2.4 s) the mover is 0.96 of the way, at (2.88, 3.84).
            MoveManager.getInstance().StartMove(go, new Vector3(3, 4, 0), 2, (g, p) => calls.Add((g, p)), 7);
            Frames(24, 0.1f);
            Assert.Empty(calls);
            Assert.Equal(new Vector3(2.88f, 3.84f, 0), go.transform.localPosition);
            // Two more frames pass 2.5 s. The mover is clamped exactly onto the end point, and the
            // callback fires once with its object and the extra argument 7.
            Frames(2, 0.1f);
            Assert.Equal(new[] { (go, 7) }, calls);
            Assert.Equal((3f, 4f, 0f), (go.transform.localPosition.x, go.transform.localPosition.y, go.transform.localPosition.z));
        }

        [Fact]
        public void MoveManagerPausesStopsReusesAndDropsDestroyedObjects()
        {
            var moves = MoveManager.getInstance();
            var go = new GameObject("mover");
            var calls = new List<int>();
            moves.StartMove(go, new Vector3(10, 0, 0), 1, (g, p) => calls.Add(p), 1);
            // A second StartMove on the same object replaces the first, so callback 1 never fires.
            moves.StartMove(go, new Vector3(0, 1, 0), 1, (g, p) => calls.Add(p), 2);
            moves.PauseMove(go, true);
            Frames(3, 0.5f);
            Assert.Equal(Vector3.zero, go.transform.localPosition);
            moves.PauseMove(go, false);
            // After unpausing, 1.5 s at speed 1 covers the 1-unit move.
            Frames(3, 0.5f);
            Assert.Equal(new[] { 2 }, calls);
            Assert.Equal(new Vector3(0, 1, 0), go.transform.localPosition);

            moves.StartMove(go, new Vector3(0, 5, 0), 1, (g, p) => calls.Add(p), 3);
            Host.Frame(0.5f);
            // Half a second moves the object 0.5 up from y 1; StopMove then holds it at 1.5
            // through ten more frames.
            moves.StopMove(go);
            Frames(10, 0.5f);
            Assert.Equal(new Vector3(0, 1.5f, 0), go.transform.localPosition);

            moves.StartMove(go, new Vector3(0, 2, 0), 1, (g, p) => calls.Add(p), 4);
            // Destroying the mover mid-move drops its entry, with no callback and no logged error.
            Object.DestroyImmediate(go);
            Frames(4, 0.5f);
            Assert.Equal(new[] { 2 }, calls);
            Assert.Empty(errors);
        }

        [Fact]
        public void MoveManagerCallbacksMayChainStartAndStopMoves()
        {
            var moves = MoveManager.getInstance();
            var go = new GameObject("mover");
            var other = new GameObject("other");
            var third = new GameObject("third");
            var calls = new List<int>();
            moves.StartMove(go, new Vector3(1, 0, 0), 1, (g, p) =>
            {
                calls.Add(p);
                // From inside the callback: restart the same object, start another one, and stop a
                // third.
                moves.StartMove(g, new Vector3(1, 1, 0), 1, (g2, p2) => calls.Add(p2), 2);
                moves.StartMove(other, new Vector3(0, 1, 0), 1, null, 0);
                moves.StopMove(third);
            }, 1);
            moves.StartMove(third, new Vector3(100, 0, 0), 1, null, 0);
            Frames(6, 0.5f);
            Assert.Equal(new[] { 1, 2 }, calls);
            Assert.Equal(new Vector3(1, 1, 0), go.transform.localPosition);
            Assert.Equal(new Vector3(0, 1, 0), other.transform.localPosition);
            // The third object moved 1.5 at speed 1, so it ran for three 0.5 s frames before the
            // callback stopped it.
            Assert.Equal(new Vector3(1.5f, 0, 0), third.transform.localPosition);
        }

        [Fact]
        public void PeopleJumpsFreezesAndStandsOnItsTarget()
        {
            var people = Make<People>();
            people._rigidbody.mass = 2;
            people.Jump(new Vector3(0, 1, 0), 10);
            // The velocity is the impulse divided by the mass: 10 / 2 = 5 along the given
            // direction.
            Assert.Equal(new Vector3(0, 5, 0), people._rigidbody.velocity);
            // 14 is FreezePositionX | FreezePositionY | FreezePositionZ (2 + 4 + 8) in Unity's
            // RigidbodyConstraints.
            people.SetConstraints(14);
            Assert.Equal(RigidbodyConstraints.FreezePosition, people._rigidbody.constraints);

            var target = new GameObject("boat").transform;
            people.transform.position = new Vector3(0, 5, 0);
            people.StandFollowTarget(target);
            target.position = new Vector3(4, 1, 6);
            target.rotation = Quaternion.Euler(0, 90, 0);
            // Standing on the target copies its x and z but keeps the person's own y of 5. It also
            // matches the target's 90-degree yaw, which turns local left to +z.
            Host.Frame(1 / 60f);
            Assert.Equal(new Vector3(4, 5, 6), people.transform.position);
            Assert.Equal(new Vector3(0, 0, 1), people.transform.rotation * Vector3.left);

            Object.DestroyImmediate(target.gameObject);
            people.transform.position = new Vector3(1, 5, 1);
            // Once the target is gone, the position set by hand is left alone.
            Host.Frame(1 / 60f);
            Assert.Equal(new Vector3(1, 5, 1), people.transform.position);
        }

        [Fact]
        public void CollisionsReachPeopleCallbacksUntilForbidden()
        {
            var people = Make<People>();
            var rock = Make<BoxCollider>("rock");
            var seen = new List<string>();
            people.OnEnterCallBack = (g, t) => seen.Add("enter " + t.name);
            people.OnStayCallBack = (g, t) => seen.Add("stay " + t.name);
            people.OnExitCallBack = (g, t) => seen.Add("exit " + t.name);
            foreach (var message in new[] { "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit" })
                people.gameObject.SendMessage(message, new Collision(rock));
            Assert.Equal(new[] { "enter rock", "stay rock", "exit rock" }, seen);

            // With triggers forbidden, neither the three collision messages nor OnTriggerEnter
            // reaches a callback.
            people.SetForbidTrigger(true);
            foreach (var message in new[] { "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit" })
                people.gameObject.SendMessage(message, new Collision(rock));
            people.gameObject.SendMessage("OnTriggerEnter", rock);
            Assert.Equal(3, seen.Count);
            // No non-error log line may mention OnTriggerEnter.
            Assert.DoesNotContain(logs, l => l.Contains("OnTriggerEnter"));
        }

        [Fact]
        public void Trigger2DAddsItsBodyAndReportsTheOtherObject()
        {
            var trigger = Make<baseTrigger2D>();
            // Only baseTrigger2D was added, yet after one frame a kinematic Rigidbody2D is
            // expected on the object.
            Host.Frame(1 / 60f);
            Assert.True(trigger.GetComponent<Rigidbody2D>().isKinematic);
            var coin = Make<Collider2D>("coin");
            var seen = new List<string>();
            // The 2D callbacks receive the other collider's GameObject.
            trigger.OnEnterCallBack = g => seen.Add("enter " + g.name);
            trigger.OnStayCallBack = g => seen.Add("stay " + g.name);
            trigger.OnExitCallBack = g => seen.Add("exit " + g.name);
            foreach (var message in new[] { "OnTriggerEnter2D", "OnTriggerStay2D", "OnTriggerExit2D" })
                trigger.gameObject.SendMessage(message, coin);
            Assert.Equal(new[] { "enter coin", "stay coin", "exit coin" }, seen);
        }
    }
}
