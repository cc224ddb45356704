/*
 * Subclasses UITweener so that a caller's delegate receives each frame's factor and finish flag,
 * and builds popup scale animations on top of it. Begin starts the tween and stores the delegate,
 * and OnUpdate forwards every tick to it. OpenDaskAnimation and CloseUI both scale the object
 * along a parabola.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 自定义动画工具类
/// </summary>
public class TweenFunc : UITweener {
	
	public delegate void UpdateFunc(float factor, bool isFinished);
	
	private UpdateFunc onUpdate = null;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		if(onUpdate != null)
		{
			onUpdate(factor, isFinished);
		}
	}

	public static TweenFunc Begin(GameObject go, float duration, UpdateFunc onUpdate)
	{
		TweenFunc comp = UITweener.Begin<TweenFunc>(go, duration);
		comp.onUpdate = onUpdate;
		return comp;
	}

	/// <summary>
	/// 显示
	/// 反抛物线式动画 使用顶点式 y = a(x-h)^2 + k 
	/// </summary>
	/// <param name="obj">游戏对象</param>
	/// <param name="HalfX">HalfX.</param>
	public static void OpenDaskAnimation(GameObject obj, float duration, float HalfX)
	{
		// With this peak the curve gives 0 at factor 0, MaxY at factor HalfX and exactly 1 at
		// factor 1; for example, HalfX 0.8 gives MaxY ≈ 1.07, an overshoot before settling. HalfX
		// 0.5 makes the denominator zero.
		float MaxY = Mathf.Pow(HalfX, 2.0f) / (2f * HalfX - 1f);

		// duration是用时
		TweenFunc.Begin(obj, duration, delegate(float factor, bool isFinish) {

			float scale = - MaxY / Mathf.Pow(HalfX, 2.0f) * Mathf.Pow(factor - HalfX, 2.0f) + MaxY;
			
			obj.transform.localScale = new Vector3(scale, scale, 1);
		});	
	}
	
	/// <summary>
	/// 关闭动画
	/// </summary>
	/// <param name="obj"></param>
	public static void CloseDaskAnimation(GameObject obj, float duration, float HalfX)
	{
		// Schedules destruction straight away, with no scale animation.
		DestoryPrefab(obj);
	}
	
	/// <summary>
	/// 关闭UI
	/// </summary>
	/// <param name="obj"></param>
	public static void CloseUI(GameObject obj, float duration, float HalfX)
	{
		// Here the scale is 1 at factor 0 and 0 at factor 1; for example, HalfX 0.2 gives A ≈
		// -1.67 and MaxY ≈ 1.07, so the object swells to 1.07 at 0.2 and then shrinks to nothing.
		float MaxY = -Mathf.Pow(HalfX - 1.0f, 2.0f) / (2f * HalfX - 1f);
		float A = 1.0f / (2f * HalfX - 1f);
		
		// duration是用时
		TweenFunc.Begin(obj, duration, delegate(float factor, bool isFinish) {
			
			float scale = A * Mathf.Pow(factor - HalfX, 2.0f) + MaxY;
			
			obj.transform.localScale = new Vector3(scale, scale, 1);
			
			// The object is destroyed only when the tween reports it has finished.
			if( isFinish)
			{
				DestoryPrefab(obj);
			}
		});	
	}

	//销毁物件
	private static void DestoryPrefab(GameObject obj)
	{
		// Destruction is deferred by 0.1 s, and UnloadUnusedAssets then releases assets that are
		// no longer referenced.
		GameObject.Destroy(obj, 0.1f);
		obj = null;
		Resources.UnloadUnusedAssets();
	}
}
