/*
 * On Start, fits a fixed UI layout to the height of this object's RectTransform. Three children
 * get a y position and several effect objects get an x scale, each linear in the height: the first
 * value of its pair applies at 1136 and the second at 1280. Effect objects under bot/spin get
 * fixed per-axis scale constants multiplied by the root's own local scale. Every path passed to
 * Find must exist, or the call that follows throws a NullReferenceException.
 */
using UnityEngine;

public class FruitAdjust : MonoBehaviour {

	void Start () {
		// The root's local scale on each axis multiplies every particle scale set below.
		RectTransform _root=transform.GetComponent<RectTransform>();
		float rootX = _root.localScale.x;
		float rootY = _root.localScale.y;
		float rootZ = _root.localScale.z;
		Debug.LogError("rootX = "+rootX+" rootY = "+rootY+"rootZ ="+rootZ);

		RectTransform _mBottom=transform.Find("bot").GetComponent<RectTransform>();
		RectTransform _mBottomLeft=transform.Find("bottomleft").GetComponent<RectTransform>();
		RectTransform _mContainer=transform.Find("Container").GetComponent<RectTransform>();
        // Two reference y values per child; the first applies at height 1136 and the second at
        // 1280.
        float _mBottomPosY40 = -571.0f;
        float _mBottomLeftPosY40 = -399.0f;
        float _mContainerPosY40 = -537.0f;
		float _mBottomPosY144 = -645.0f;
		float _mBottomLeftPosY144 = -375.0f;
		float _mContainerPosY144 = -567.0f;
		// sizeDelta.y equals the height only when the vertical anchors coincide, so stretched
		// anchors change every result below.
		float expandHeight=_root.sizeDelta.y;
		// Slopes per unit of height: k = -74 / 144 ≈ -0.514, t = 24 / 144 ≈ 0.167 and m = -30 /
		// 144 ≈ -0.208. A taller root therefore moves bot and Container down and bottomleft up.
		float k=(_mBottomPosY144 - _mBottomPosY40) / 144.0f;
		float t=(_mBottomLeftPosY144 - _mBottomLeftPosY40) / 144.0f;
		float m=(_mContainerPosY144 - _mContainerPosY40) / 144.0f;
		// Linear in height, anchored at 1136 on the first set of values. Example: height 1280
		// gives bottom y = 144 × -0.514 - 571 = -645, the second value. Heights outside 1136..1280
		// extend the same line.
		float _tempBottomPosY= (expandHeight - 1136.0f) * k + _mBottomPosY40;
		float _tempBottomLeftPosY= (expandHeight - 1136.0f) * t + _mBottomLeftPosY40;
		float _tempContainerPosY= (expandHeight - 1136.0f) * m + _mContainerPosY40;
		// Only y is replaced; each child keeps its current x.
		_mBottom.anchoredPosition = new Vector2(_mBottom.anchoredPosition.x, _tempBottomPosY);
		_mBottomLeft.anchoredPosition = new Vector2(_mBottomLeft.anchoredPosition.x, _tempBottomLeftPosY);
		_mContainer.anchoredPosition = new Vector2(_mContainer.anchoredPosition.x, _tempContainerPosY);

		Debug.LogError("expandHeight == "+expandHeight);

		// Find takes slash-separated paths relative to this transform; these three lie under
		// bot/spin/auto.
		RectTransform _lizi1=transform.Find("bot/spin/auto/zidonghuxi/ParticleSystem1").GetComponent<RectTransform>();
		RectTransform _lizi2=transform.Find("bot/spin/auto/zidonghuxi/ParticleSystem2").GetComponent<RectTransform>();
		RectTransform _lizi4=transform.Find("bot/spin/auto/zidonghuxi/zidonghuxi").GetComponent<RectTransform>();
		// Example: a root scale of 0.5 gives ParticleSystem1 an x scale of about 8.43.
		// ParticleSystem2 uses the same numbers with x negated, so it is mirrored horizontally.
		_lizi1.localScale=new Vector3(16.853193f*rootX,12.966549f*rootY,12.966549f*rootZ);
		_lizi2.localScale=new Vector3(-16.853193f*rootX,12.966549f*rootY,12.966549f*rootZ);
		_lizi4.localScale=new Vector3(10.989654f*rootX,12.837291f*rootY,10.838165f*rootZ);

		RectTransform _mWuHzOff_ParticleSystem1=transform.Find("bot/spin/free/zidonghuxi/ParticleSystem1").GetComponent<RectTransform>();
		RectTransform _mWuHzOff_ParticleSystem2=transform.Find("bot/spin/free/zidonghuxi/ParticleSystem2").GetComponent<RectTransform>();
		RectTransform _mWuHzOff_zidonghuxi=transform.Find("bot/spin/free/zidonghuxi/zidonghuxi").GetComponent<RectTransform>();
		// These are the same constants as the auto group, applied to the free group's copies.
		_mWuHzOff_ParticleSystem1.localScale=new Vector3(16.853193f*rootX,12.966549f*rootY,12.966549f*rootZ);
		_mWuHzOff_ParticleSystem2.localScale=new Vector3(-16.853193f*rootX,12.966549f*rootY,12.966549f*rootZ);
		_mWuHzOff_zidonghuxi.localScale=new Vector3(10.989654f*rootX,12.837291f*rootY,10.838165f*rootZ);

		RectTransform _mFreeTime_ParticleSystem1=transform.Find("bot/spin/free/mianfeicishu/ParticleSystem1").GetComponent<RectTransform>();
		RectTransform _mFreeTime_ParticleSystem2=transform.Find("bot/spin/free/mianfeicishu/ParticleSystem2").GetComponent<RectTransform>();
		RectTransform _mFreeTime_ParticleSystem3=transform.Find("bot/spin/free/mianfeicishu/ParticleSystem3").GetComponent<RectTransform>();
		RectTransform _mFreeTime_ParticleSystem4=transform.Find("bot/spin/free/mianfeicishu/ParticleSystem4").GetComponent<RectTransform>();
		RectTransform _mFreeTime_ParticleSystem5=transform.Find("bot/spin/free/mianfeicishu/ParticleSystem5").GetComponent<RectTransform>();
		// ParticleSystem1 and 2 repeat the values above; 3, 4 and 5 take their own constants,
		// again multiplied by the root scale.
		_mFreeTime_ParticleSystem1.localScale=new Vector3(16.853193f*rootX,12.966549f*rootY,12.966549f*rootZ);
		_mFreeTime_ParticleSystem2.localScale=new Vector3(-16.853193f*rootX,12.966549f*rootY,12.966549f*rootZ);
		_mFreeTime_ParticleSystem3.localScale=new Vector3(10.954666f*rootX,12.966549f*rootY,12.966549f*rootZ);
		_mFreeTime_ParticleSystem4.localScale=new Vector3(13.866666f*rootX,13.866666f*rootY,13.866666f*rootZ);
		_mFreeTime_ParticleSystem5.localScale=new Vector3(13.866666f*rootX,13.866666f*rootY,13.866666f*rootZ);

		RectTransform _mNomal_ParticleSystem1=transform.Find("bot/spin/normal/mianfeicishu/ParticleSystem1").GetComponent<RectTransform>();
		RectTransform _mNomal_ParticleSystem2=transform.Find("bot/spin/normal/mianfeicishu/ParticleSystem2").GetComponent<RectTransform>();
		RectTransform _mNomal_ParticleSystem3=transform.Find("bot/spin/normal/mianfeicishu/ParticleSystem3").GetComponent<RectTransform>();
		RectTransform _mNomal_ParticleSystem4=transform.Find("bot/spin/normal/mianfeicishu/ParticleSystem4").GetComponent<RectTransform>();
		RectTransform _mNomal_ParticleSystem5=transform.Find("bot/spin/normal/mianfeicishu/ParticleSystem5").GetComponent<RectTransform>();
		// The normal group uses the same five scales as the free group.
		_mNomal_ParticleSystem1.localScale=new Vector3(16.853193f*rootX,12.966549f*rootY,12.966549f*rootZ);
		_mNomal_ParticleSystem2.localScale=new Vector3(-16.853193f*rootX,12.966549f*rootY,12.966549f*rootZ);
		_mNomal_ParticleSystem3.localScale=new Vector3(10.954666f*rootX,12.966549f*rootY,12.966549f*rootZ);
		_mNomal_ParticleSystem4.localScale=new Vector3(13.866666f*rootX,13.866666f*rootY,13.866666f*rootZ);
		_mNomal_ParticleSystem5.localScale=new Vector3(13.866666f*rootX,13.866666f*rootY,13.866666f*rootZ);
		// Despite the names, the P480 value applies at height 1136 and the P1136 value at 1280.
		// Example for k_lizi2: height 1208 gives 0.5 × (0.86 - 0.933) + 0.933 ≈ 0.897.
		float scaleItemOneP480=0.933f;
		float scaleItemTwoP480=0.998f;
		float scaleItemOneP1136=0.86f;
		float scaleItemTwoP1136=0.86f;

        Transform _lizi2_Item = transform.Find("Container/topbg/mianfei/jiemi_mianfei_light/k_lizi/k_lizi2");
		// Only the x scale changes; y and z keep their current values, as in every block below.
		_lizi2_Item.localScale = new Vector3((expandHeight - 1136.0f) / 144.0f * (scaleItemOneP1136 - scaleItemOneP480) + scaleItemOneP480, _lizi2_Item.localScale.y, _lizi2_Item.localScale.z);

        Transform _k_l_Item = transform.Find("Container/topbg/mianfei/jiemi_mianfei_light/k_lizi/k_l");
		_k_l_Item.localScale = new Vector3((expandHeight - 1136.0f) / 144.0f * (scaleItemTwoP1136 - scaleItemTwoP480) + scaleItemTwoP480, _k_l_Item.localScale.y, _k_l_Item.localScale.z);

		// The same interpolation for the k_lizi (1) pair uses 1.1875 and 1.2065 at 1136, and 1.12
		// for both at 1280.
		float _tempP480_0= 1.1875f;
		float _tempP480_1= 1.2065f;
		float _tempP1136_0= 1.12f;
		float _tempP1136_1= 1.12f;
		float Item1_ScaleX=(expandHeight - 1136.0f) / 144.0f*(_tempP1136_0-_tempP480_0)+_tempP480_0;
		float Item2_ScaleX=(expandHeight - 1136.0f) / 144.0f*(_tempP1136_1-_tempP480_1)+_tempP480_1;
        Transform _lizi2_max_Item = transform.Find("Container/topbg/mianfei/jiemi_mianfei_light/k_lizi (1)/k_lizi2");
	    _lizi2_max_Item.localScale = new Vector3(Item1_ScaleX, _lizi2_max_Item.localScale.y, _lizi2_max_Item.localScale.z);

        Transform _k_l_max_Item = transform.Find("Container/topbg/mianfei/jiemi_mianfei_light/k_lizi (1)/k_l");
		_k_l_max_Item.localScale = new Vector3(Item2_ScaleX, _k_l_max_Item.localScale.y, _k_l_max_Item.localScale.z);

		// The k_lizi (2) pair uses 0.964 and 1.02 at 1136, and 0.87 for both at 1280.
		float _tempP480_01= 0.964f;
		float _tempP480_11= 1.02f;
		float _tempP1136_01= 0.87f;
		float _tempP1136_11= 0.87f;
        float Item3_ScaleX = (expandHeight - 1136.0f) / 144.0f * (_tempP1136_01 - _tempP480_01) + _tempP480_01;
        float Item4_ScaleX = (expandHeight - 1136.0f) / 144.0f * (_tempP1136_11 - _tempP480_11) + _tempP480_11;
        Transform _lizi3 = transform.Find("Container/topbg/mianfei/jiemi_mianfei_light/k_lizi (2)/k_lizi2");
		_lizi3.localScale = new Vector3(Item3_ScaleX, _lizi3.localScale.y, _lizi3.localScale.z);

        Transform _k_l3 = transform.Find("Container/topbg/mianfei/jiemi_mianfei_light/k_lizi (2)/k_l");
		_k_l3.localScale = new Vector3(Item4_ScaleX, _k_l3.localScale.y, _k_l3.localScale.z);

		// The k_lizi (3) pair uses 1.03 and 1.04 at 1136, and 0.94 for both at 1280. Heights above
		// 1280 keep shrinking these scales; for example, 1424 gives 1.03 - 2 × 0.09 = 0.85.
		float _tempP480_012= 1.03f;
		float _tempP480_112= 1.04f;
		float _tempP1136_012= 0.94f;
		float _tempP1136_112= 0.94f;
        float Item5_ScaleX = (expandHeight - 1136.0f) / 144.0f * (_tempP1136_012 - _tempP480_012) + _tempP480_012;
        float Item6_ScaleX = (expandHeight - 1136.0f) / 144.0f * (_tempP1136_112 - _tempP480_112) + _tempP480_112;
        Transform _lizi4_Item = transform.Find("Container/topbg/mianfei/jiemi_mianfei_light/k_lizi (3)/k_lizi2");
		_lizi4_Item.localScale = new Vector3(Item5_ScaleX, _lizi4_Item.localScale.y, _lizi4_Item.localScale.z);

        Transform _k_l4 = transform.Find("Container/topbg/mianfei/jiemi_mianfei_light/k_lizi (3)/k_l");
		_k_l4.localScale = new Vector3(Item6_ScaleX, _k_l4.localScale.y, _k_l4.localScale.z);
	}
}
