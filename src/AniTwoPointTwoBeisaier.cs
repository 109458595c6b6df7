/*
 * Moves its object along a quadratic Bezier curve from ptTarget toward ptStart once Reset has been
 * called. It stops, and calls SetEndMoveCallBack if one is set, when the object passes ptTarget
 * along z.
 */
using UnityEngine;

public class AniTwoPointTwoBeisaier : MonoBehaviour {

	[HideInInspector]
	public Vector3 ptTarget;
	[HideInInspector]
	public Vector3 ptStart;
	Vector3 ptPoint1;

	/// <summary>
	/// Curve parameter read every frame and clamped to [0,1]; nothing here changes it, so the
	/// object only moves if other code updates it.
	/// </summary>
	public float timez;
	bool paused = false;
	public FensaBex.Common.Delegates.Notifier SetEndMoveCallBack;
	// Use this for initialization
	void Start () {
		paused = true;		
		ptPoint1 = Vector3.zero;
	}

	/// <summary>
	/// 重新设置
	/// </summary>
	public void Reset()
	{
		// The control point is the unit start-minus-target direction scaled by a random length in
		// [0,1], so each Reset can bend the path differently.
		ptPoint1 = (ptStart - ptTarget).normalized * Random.Range (0f, 1f);//随机拉出一段幅度		
		paused = false;
	}
	// Update is called once per frame
	void Update () {		
		if (paused)
		{
			return;
		}
		// The argument order makes t=0 land on ptTarget and t=1 on ptStart.
		transform.position = po(Mathf.Lerp(0,1,timez),ptTarget, ptStart, ptPoint1);		
		// Which side of ptTarget counts as passed depends on whether the target lies ahead of or
		// behind the start in z.
		if (ptTarget.z > ptStart.z)
		{
			if (transform.position.z > ptTarget.z)
			{
				paused = true;
				if(SetEndMoveCallBack != null)
				{
					SetEndMoveCallBack();
				}
			}
		}
		else
		{
			if (transform.position.z < ptTarget.z)
			{
				paused = true;
				if(SetEndMoveCallBack != null)
				{
					SetEndMoveCallBack();
				}
			}
		}
	}
	///<!-- 求二阶贝塞尔曲线 v0起点  v1终点  ptp 控制点*2 - v0-->
	Vector3 po(float t, Vector3 vt0, Vector3 vt1, Vector3 aVt0)
	{
		Vector3 vr;
		// Expands to (1-t)²·vt0 + 2t(1-t)·aVt0 + t²·vt1; at t=0.5 that is 0.25·vt0 + 0.5·aVt0 +
		// 0.25·vt1.
		vr.x = t * t * (vt1.x - 2 * aVt0.x + vt0.x) + vt0.x + 2 * t * (aVt0.x - vt0.x);
		vr.y = t * t * (vt1.y - 2 * aVt0.y + vt0.y) + vt0.y + 2 * t * (aVt0.y - vt0.y);
		vr.z = t * t * (vt1.z - 2 * aVt0.z + vt0.z) + vt0.z + 2 * t * (aVt0.z - vt0.z);
		return vr;
	}
}
