/*
 * Checks UI components: FruitAdjust's layout fitting, the HideDelay and HideDelay2 timers,
 * ITweenAlpha fades, and the Outline8 and ModifiedShadow mesh effects. Timer and tween tests step
 * Host.Frame with chosen delta times so that elapsed time lands before, at or after each duration.
 * Mesh tests pass a single half-transparent triangle through ModifyMesh and read the flattened
 * vertex stream back.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class UiTests : SceneTest
    {
        /// <summary>
        /// Walks a slash-separated path below root, creating any missing node as a RectTransform
        /// child, and returns the last node. Existing nodes are reused, so paths with shared
        /// prefixes build a single tree.
        /// </summary>
        static Transform Node(Transform root, string path)
        {
            foreach (var name in path.Split('/'))
            {
                var next = root.Find(name);
                if (next == null)
                {
                    next = new GameObject(name, typeof(RectTransform)).transform;
                    // Passing false keeps the new node's local values instead of adjusting them to
                    // preserve its world position.
                    next.SetParent(root, false);
                }
                root = next;
            }
            return root;
        }

        [Fact]
        public void FruitAdjustFitsTheLayoutToTheRootHeight()
        {
            var root = new GameObject("root", typeof(RectTransform));
            var rect = (RectTransform)root.transform;
            rect.sizeDelta = new Vector2(720, 1280);
            rect.localScale = new Vector3(2, 3, 4);
            // Builds every node that FruitAdjust is expected to reach, under a 720x1280 root with
            // scale (2,3,4).
            foreach (var group in new[] { "auto/zidonghuxi", "free/zidonghuxi" })
                foreach (var leaf in new[] { "ParticleSystem1", "ParticleSystem2", "zidonghuxi" })
                    Node(rect, "bot/spin/" + group + "/" + leaf);
            foreach (var group in new[] { "free", "normal" })
                for (int i = 1; i <= 5; i++)
                    Node(rect, "bot/spin/" + group + "/mianfeicishu/ParticleSystem" + i);
            foreach (var k in new[] { "k_lizi", "k_lizi (1)", "k_lizi (2)", "k_lizi (3)" })
                foreach (var leaf in new[] { "k_lizi2", "k_l" })
                    Node(rect, "Container/topbg/mianfei/jiemi_mianfei_light/" + k + "/" + leaf);
            Node(rect, "bottomleft");
            root.AddComponent<FruitAdjust>();
            // One frame lets the component apply its layout.
            Host.Frame(1 / 60f);

            // Expected anchored y positions after fitting, rounded to three places.
            Assert.Equal(new[] { -645f, -375f, -567f }, new[] { "bot", "bottomleft", "Container" }
                .Select(n => (float)System.Math.Round(((RectTransform)rect.Find(n)).anchoredPosition.y, 3)));
            Assert.Equal(new[] { 0.86f, 1.12f, 0.87f, 0.94f }, new[] { "k_lizi", "k_lizi (1)", "k_lizi (2)", "k_lizi (3)" }
                .Select(k => (float)System.Math.Round(rect.Find("Container/topbg/mianfei/jiemi_mianfei_light/" + k + "/k_lizi2").localScale.x, 4)));
            // The expected particle scales carry the root's per-axis scale (2,3,4) as factors.
            Assert.Equal(new Vector3(-16.853193f * 2, 12.966549f * 3, 12.966549f * 4), rect.Find("bot/spin/auto/zidonghuxi/ParticleSystem2").localScale);
            Assert.Equal(new Vector3(13.866666f * 2, 13.866666f * 3, 13.866666f * 4), rect.Find("bot/spin/normal/mianfeicishu/ParticleSystem5").localScale);
        }

        [Fact]
        public void HideDelayHidesAfterItsDelayAndNegativeCancels()
        {
            var hide = Make<HideDelay>();
            // A zero-length frame runs before the delay is set.
            Host.Frame(0);
            hide.SetDelayTime(0.1f);
            Host.Frame(0.05f);
            Assert.True(hide.gameObject.activeSelf);
            // 0.15 s in total passes the 0.1 s delay, so the object is hidden.
            Host.Frame(0.1f);
            Assert.False(hide.gameObject.activeSelf);

            hide.gameObject.SetActive(true);
            hide.SetDelayTime(0.1f);
            // A negative delay cancels the pending hide, so 0.2 s later the object is still
            // active.
            hide.SetDelayTime(-1);
            Host.Frame(0.2f);
            Assert.True(hide.gameObject.activeSelf);
        }

        [Fact]
        public void HideDelay2CallsOnCompleteAfterHiding()
        {
            var hide = Make<HideDelay2>();
            var activeAtComplete = new List<bool>();
            hide.OnComplete = go => activeAtComplete.Add(go.activeSelf);
            hide.SetDelayTime(0.1f);
            Host.Frame(0.05f);
            Assert.True(hide.gameObject.activeSelf);
            Host.Frame(0.05f);
            // At exactly 0.1 s the object is hidden, and OnComplete runs once and already sees it
            // inactive.
            Assert.Equal(new[] { false }, activeAtComplete);
        }

        [Fact]
        public void ITweenAlphaFadesImagesFromFromAndTextsFromTheirOwnAlpha()
        {
            var fade = Make<ITweenAlpha>();
            var image = fade.gameObject.AddComponent<Image>();
            image.color = new Color(1, 1, 1, 0.2f);
            var label = Make<Text>("label");
            label.transform.SetParent(fade.transform);
            label.color = new Color(1, 1, 1, 0.8f);
            fade.from = 1;
            fade.to = 0;
            fade.duration = 0.5f;
            int updates = 0, finished = 0;
            fade.onUpdateCallback = go => updates++;
            fade.onFinished = go => finished++;
            fade.PlayForward();
            Host.Frame(0.25f);
            // Halfway through 0.5 s, the image goes from the from value 1 to 0.5, while the text
            // scales its own 0.8 to 0.4. There has been one update and no finish.
            Assert.Equal((0.5f, 0.4f, 1, 0), ((float)System.Math.Round(image.color.a, 4), (float)System.Math.Round(label.color.a, 4), updates, finished));
            Frames(3, 0.25f);
            // Three more frames pass the end. Updates stop at two, for the frames at 0.25 s and
            // 0.5 s, and onFinished fires once.
            Assert.Equal((0f, 0f, 2, 1), (image.color.a, label.color.a, updates, finished));
        }

        [Fact]
        public void ITweenAlphaResetsAndFadesThroughITween()
        {
            var fade = Make<ITweenAlpha>();
            var image = fade.gameObject.AddComponent<Image>();
            fade.to = 0;
            fade.duration = 0.1f;
            fade.PlayForward();
            Frames(2, 0.1f);
            fade.transform.localPosition = new Vector3(1, 2, 3);
            fade.transform.localEulerAngles = new Vector3(0, 90, 0);
            fade.transform.localScale = new Vector3(2, 2, 2);
            // After finishing at alpha 0, ResetToBeginning is expected to restore alpha 1 and
            // reset local position, rotation and scale.
            fade.ResetToBeginning();
            Host.Frame(0.1f);
            Assert.Equal(1f, image.color.a);
            Assert.Equal((Vector3.zero, Vector3.zero, new Vector3(1, 1, 1)),
                (fade.transform.localPosition, fade.transform.localEulerAngles, fade.transform.localScale));

            // The Hashtable form fades from 1 to 0.5 over 1 s, so midway, after 0.5 s, alpha is
            // 0.75.
            fade.PlayForward(new Hashtable { { "alpha", 0.5f }, { "time", 1f } });
            Frames(5, 0.1f);
            Assert.Equal(0.75f, image.color.a, 4);
            Frames(6, 0.1f);
            Assert.Equal(0.5f, image.color.a, 4);
            // When that fade ends, no iTween component is left on the object.
            Assert.Null(fade.GetComponent<iTween>());
        }

        /// <summary>
        /// Builds one triangle whose three vertices all have alpha 0.5.
        /// </summary>
        static VertexHelper Triangle()
        {
            var vh = new VertexHelper();
            vh.AddUIVertexTriangleStream(new List<UIVertex>
            {
                new UIVertex { position = new Vector3(0, 0, 0), color = new Color(1, 1, 1, 0.5f) },
                new UIVertex { position = new Vector3(10, 0, 0), color = new Color(1, 1, 1, 0.5f) },
                new UIVertex { position = new Vector3(0, 10, 0), color = new Color(1, 1, 1, 0.5f) },
            });
            return vh;
        }

        /// <summary>
        /// Flattens the helper into a list of triangle vertices, three per triangle.
        /// </summary>
        static List<UIVertex> Stream(VertexHelper vh)
        {
            var verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);
            return verts;
        }

        [Fact]
        public void Outline8DrawsEightShadowsAroundTheUntouchedOriginal()
        {
            var outline = Make<Outline8>();
            outline.effectDistance = new Vector2(2, 3);
            var vh = Triangle();
            outline.ModifyMesh(vh);
            var verts = Stream(vh);
            // 27 = eight shadow copies of three vertices each, plus the original three, which come
            // last and unchanged.
            Assert.Equal(27, verts.Count);
            Assert.Equal(Stream(Triangle()).Select(v => v.position), verts.Skip(24).Select(v => v.position));
            Assert.Equal(0.5f, verts[26].color.a);
            // Each copy's offset runs from its vertex 1 to the original's vertex 1 at index 25,
            // giving the ±2 / ±3 grid in the order listed.
            var offsets = Enumerable.Range(0, 8).Select(i => verts[3 * i + 1].position - verts[25].position);
            Assert.Equal(new[] { (2, 3), (2, 0), (2, -3), (0, -3), (-2, 3), (0, 3), (-2, -3), (-2, 0) }
                .Select(o => new Vector3(o.Item1, o.Item2, 0)), offsets);
            // The copies carry alpha 0.25, against the original's 0.5.
            Assert.All(verts.Take(24), v => Assert.Equal(0.25f, v.color.a));
        }

        [Fact]
        public void ModifiedShadowKeepsTheMeshAndAnInactiveEffectDoesNothing()
        {
            var shadow = Make<ModifiedShadow>();
            var vh = Triangle();
            shadow.ModifyMesh(vh);
            // ModifiedShadow leaves the vertex positions as they were.
            Assert.Equal(Stream(Triangle()).Select(v => v.position), Stream(vh).Select(v => v.position));
            var outline = shadow.gameObject.AddComponent<Outline8>();
            outline.enabled = false;
            outline.ModifyMesh(vh);
            // A disabled Outline8 adds nothing, so the count stays 3.
            Assert.Equal(3, vh.currentVertCount);
        }
    }
}
