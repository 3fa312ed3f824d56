/*
 * Tests the static UnityEngineTools helpers: vector geometry, animation clip lookups, material,
 * trail and particle settings applied over a hierarchy, engine wrappers, and instantiate/destroy.
 * The geometry checks use small hand-computed cases. The component checks set up a parent with an
 * inactive child to see whether the helpers reach it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class UnityEngineToolsTests : SceneTest
    {
        [Fact]
        public void AnglesAndTheirSigns()
        {
            // GetAngle uses only the x and y of the difference: (2,2) gives 45 and (0,-4) gives
            // -90, as atan2 in degrees would, and the z of 5 has no effect.
            Assert.Equal(45f, UnityEngineTools.GetAngle(Vector3.zero, new Vector3(2, 2, 5)), 4);
            Assert.Equal(-90f, UnityEngineTools.GetAngle(new Vector3(1, 1, 0), new Vector3(1, -3, 0)), 4);
            // Measured from the up direction, (1,1) is -45 and (-1,1) is +45, so clockwise angles
            // are negative.
            Assert.Equal(-45f, UnityEngineTools.GetAngleByDirection(Vector3.zero, new Vector3(1, 1, 0), Vector3.up), 4);
            Assert.Equal(45f, UnityEngineTools.GetAngleByDirection(Vector3.zero, new Vector3(-1, 1, 0), Vector3.up), 4);
            // RotateRound turns a point about a center and an axis. (1,0,0) turned 90 degrees
            // about z at the origin gives (0,1,0); turned 180 degrees about (1,1,0) it gives
            // (1,2,0).
            Assert.Equal(new Vector3(0, 1, 0), UnityEngineTools.RotateRound(new Vector3(1, 0, 0), Vector3.zero, new Vector3(0, 0, 1), 90));
            Assert.Equal(new Vector3(1, 2, 0), UnityEngineTools.RotateRound(new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 0, 1), 180));
        }

        [Fact]
        public void IntersectionsOfSegments()
        {
            Vector3 V(float x, float y) => new Vector3(x, y, 0);
            Assert.Equal(V(2, 2), UnityEngineTools.GetIntersection(V(0, 0), V(4, 4), V(0, 4), V(4, 0)));
            // Parallel segments give Vector3.zero.
            Assert.Equal(Vector3.zero, UnityEngineTools.GetIntersection(V(0, 1), V(4, 5), V(0, 2), V(4, 6)));
            Assert.Equal(V(1, 1), UnityEngineTools.GetIntersection(V(1, -1), V(1, 3), V(0, 0), V(2, 2)));
            Assert.Equal(V(3, 2), UnityEngineTools.GetIntersection(V(0, 2), V(4, 2), V(3, 0), V(3, 5)));
            // The lines y = x and y = 3 - x meet at (1.5, 1.5), which lies beyond the ends of both
            // segments, so zero is returned.
            Assert.Equal(Vector3.zero, UnityEngineTools.GetIntersection(V(0, 0), V(1, 1), V(3, 0), V(4, -1)));
        }

        [Fact]
        public void DistanceFromPointToLineIsZeroOnTheLine()
        {
            var end = new Vector3(3, 7, 0);
            // Every point sampled along the segment from the origin to (3,7) is within 0.01 of the
            // line; separately, (5,2) lies 2 above the x-axis line.
            for (int i = 0; i <= 100; i++)
                Assert.InRange(UnityEngineTools.DisPoint2Line(end * (i / 100f), Vector3.zero, end), 0f, 0.01f);
            Assert.Equal(2f, UnityEngineTools.DisPoint2Line(new Vector3(5, 2, 0), Vector3.zero, new Vector3(1, 0, 0)), 4);
        }

        [Fact]
        public void AnimationAndAnimatorClips()
        {
            var anim = Make<Animation>();
            anim.AddClip(new AnimationClip { length = 1.5f }, "run");
            anim.AddClip(new AnimationClip { length = 0.5f }, "jump");
            // An unknown clip name or a null Animation gives length 0.
            Assert.Equal((1.5f, 0f, 0f), (UnityEngineTools.GetAnimationClipLength(anim, "run"),
                UnityEngineTools.GetAnimationClipLength(anim, "swim"), UnityEngineTools.GetAnimationClipLength(null, "run")));
            Assert.Null(UnityEngineTools.GetAnimationCurrClipName(anim));
            anim.Play("jump");
            Assert.Equal("jump", UnityEngineTools.GetAnimationCurrClipName(anim).name);
            UnityEngineTools.SetAnimationSpeed(anim, "run", 2);
            // Setting the speed of a missing clip does not throw, and run gets speed 2.
            UnityEngineTools.SetAnimationSpeed(anim, "swim", 2);
            Assert.Equal(2f, anim["run"].speed);

            var animator = Make<Animator>();
            animator.runtimeAnimatorController = new RuntimeAnimatorController
            {
                animationClips = new[] { new AnimationClip { name = "a", length = 1 }, new AnimationClip { name = "b", length = 2 }, new AnimationClip { name = "b", length = 3 } },
            };
            // Of two clips named b, with lengths 2 and 3, the result is expected to be 3; an
            // unknown name gives 0.
            Assert.Equal((3f, 0f), (UnityEngineTools.GetAnimatorClipLength(animator, "b"), UnityEngineTools.GetAnimatorClipLength(animator, "c")));
        }

        [Fact]
        public void MaterialsTrailsAndParticles()
        {
            var root = new GameObject("root");
            var child = Make<SkinnedMeshRenderer>("child");
            child.transform.SetParent(root.transform);
            var shared = new Material { renderQueue = 2000 };
            child.sharedMaterials = new[] { shared, new Material() };
            var trail = child.gameObject.AddComponent<TrailRenderer>();
            trail.sharedMaterials = new[] { new Material() };
            trail.AddPosition(Vector3.up);
            var particles = child.gameObject.AddComponent<ParticleSystem>();
            // The child is inactive, so each helper below must also reach inactive children.
            child.gameObject.SetActive(false);

            UnityEngineTools.SetRenderQueue(root.transform, 3000);
            UnityEngineTools.ClearTrail(root);
            UnityEngineTools.SetParticleSystemStartDelay(root, 0.7f);
            // The instance material gets queue 3000 while the shared one keeps 2000; the trail is
            // emptied and the start delay is set.
            Assert.Equal((3000, 2000, 0, 0.7f), (child.material.renderQueue, shared.renderQueue, trail.positionCount, particles.startDelay));

            UnityEngineTools.SetMaterialAlpha(child.gameObject, 0.3f);
            // Alpha 0.3 is set on every material's _Color, with white rgb kept.
            Assert.All(child.materials, m => Assert.Equal(new Color(1, 1, 1, 0.3f), m.GetColor("_Color")));

            child.gameObject.SetActive(true);
            var m1 = new Material();
            var m2 = new Material();
            UnityEngineTools.SetObjectMaterial(root, m1);
            Assert.Equal(new[] { m1 }, child.materials);
            // SetObjectMaterial sets one material, and SetObjectMaterial2 sets two in the order
            // given.
            UnityEngineTools.SetObjectMaterial2(root, m1, m2);
            Assert.Equal(new[] { m1, m2 }, child.materials);
        }

        [Fact]
        public void EngineCalls()
        {
            Physics.IgnoreLayerCollision(3, 5);
            // Passing the layers in either order re-enables the collision between layers 3 and 5
            // that was ignored above.
            UnityEngineTools.SetPhysic3DLayerCollision(5, 3);
            Assert.False(Physics.GetIgnoreLayerCollision(3, 5));

            var text = Make<Text>();
            text.font = new Font();
            text.fontSize = 20;
            // A three-character string at font size 20 is expected to measure 40.
            Assert.Equal(40f, UnityEngineTools.GetStrFontlenByText(text, "ab\u4e2d"));

            // An empty argument is expected to give 13.
            Assert.Equal(13, UnityEngineTools.platform(""));
            Assert.True(UnityEngineTools.IsFileExist(typeof(UnityEngineTools).Assembly.Location));
            Assert.False(UnityEngineTools.IsFileExist(UnityEngineTools.PersistentPath() + "/missing.txt"));

            bool quit = false;
            System.Action onQuit = () => quit = true;
            Application.quitting += onQuit;
            // Quit is expected to raise Application.quitting.
            UnityEngineTools.Quit("");
            Application.quitting -= onQuit;
            Assert.True(quit);
        }

        [Fact]
        public void InstantiateCopiesTheTreeAndDestroyWaitsForTheFrameEnd()
        {
            var original = new GameObject("card");
            var child = new GameObject("label");
            child.transform.SetParent(original.transform);
            ChangeNumber.Get(child).sPreStr = "$";
            // The copy gets Unity's (Clone) suffix, and its child keeps the ChangeNumber field
            // values.
            var copy = UnityEngineTools.Instantiate(original);
            Assert.Equal("card(Clone)", copy.name);
            var copied = copy.transform.Find("label").GetComponent<ChangeNumber>();
            Assert.Equal("$", copied.sPreStr);
            copied.StartChange(1, 2, 1);
            // The copied component works: StartChange shows its start value 1 with the prefix at
            // once.
            Assert.Equal("$1", copy.GetComponentInChildren<Text>().text);

            // Destroy is deferred: the copy still exists until the frame ends, and destroying it
            // also destroys the child's component.
            UnityEngineTools.Destroy(copy);
            Assert.True(copy != null);
            Host.Frame(1 / 60f);
            Assert.True(copy == null && copied == null);
            UnityEngineTools.DestroyImmediate(original);
            Assert.True(original == null);
        }
    }
}
