/*
 * Drives a three-picture DragPicForShare strip with synthetic pointer events and checks its
 * position, selected index, per-picture scale and completion callback. The constructor fills the
 * strip's three parallel lists, so index i in childList, unSelectList and selectList all belong to
 * the same picture. It also routes onMoveComplete into completed, where -1 means no completion has
 * been reported yet. A drag calls OnBeginDrag, then OnDrag, then OnEndDrag, and tweens only
 * advance when frames are run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests
{
    public class DragPicForShareTests : SceneTest
    {
        readonly DragPicForShare strip;
        int completed = -1;

        public DragPicForShareTests()
        {
            strip = Make<DragPicForShare>("strip");
            for (int i = 0; i < 3; i++)
            {
                strip.childList.Add((RectTransform)new GameObject("pic" + i, typeof(RectTransform)).transform);
                strip.unSelectList.Add(new GameObject("unselected" + i));
                strip.selectList.Add(new GameObject("selected" + i));
            }
            strip.onMoveComplete = index => completed = index;
        }

        /// <summary>
        /// Builds a pointer event at screen x, with y fixed at 0 and no event system.
        /// </summary>
        static PointerEventData At(float x) => new PointerEventData(null) { position = new Vector2(x, 0) };

        [Fact]
        public void DraggingLeftPastHalfOfMinXSelectsTheLastPicture()
        {
            strip.OnBeginDrag(At(500));
            strip.OnDrag(At(400));
            Assert.Equal(1, strip.nowSelectIndex);
            strip.OnDrag(At(300));
            // A 200-unit drag left, from 500 to 300, moves the strip by the same 200, to x -200.
            Assert.Equal(-200f, strip.transform.localPosition.x);
            Assert.Equal(2, strip.nowSelectIndex);
            Assert.Equal(new[] { false, false, true }, strip.selectList.Select(s => s.activeSelf));
        }

        [Fact]
        public void ALeftSwipeTweensToTheNextPicture()
        {
            strip.OnBeginDrag(At(500));
            strip.OnDrag(At(440));
            strip.OnEndDrag(At(440));
            // A selection request made while the tween is running is expected to return false.
            Assert.False(strip.SetChildSelect(0));
            // Twenty frames at 1/60 s is a third of a second, which is not enough to finish; after
            // forty frames the tween has settled at -381.
            Frames(20);
            Assert.Equal(-1, completed);
            Frames(20);
            Assert.Equal(-381f, strip.transform.localPosition.x, 3);
            Assert.Equal(2, completed);
        }

        [Fact]
        public void PicturesScaleByTheirDistanceFromTheStrip()
        {
            strip.transform.localPosition = new Vector3(190.5f, 0, 0);
            strip.SetChildScale();
            // At strip x 190.5 the first two pictures share scale 0.52 and the third gets 0.46.
            Assert.Equal(new[] { 0.52f, 0.52f, 0.46f }, strip.childList.Select(c => (float)System.Math.Round(c.localScale.x, 4)));
            // The unselected marker is counter-scaled by the inverse of its picture's scale.
            Assert.Equal(1 / 0.52f, strip.unSelectList[0].transform.localScale.x, 4);
        }

        [Fact]
        public void SwipingPastTheLastPictureClampsItWithNoTween()
        {
            strip.SetChildSelect(2);
            completed = -1;
            strip.OnBeginDrag(At(500));
            // Begin and end with no OnDrag between them; the move to the already-last index
            // completes at once, without running any frames.
            strip.OnEndDrag(At(400));
            Assert.Equal(2, completed);
            Assert.Equal(-381f, strip.transform.localPosition.x);
        }
    }
}
