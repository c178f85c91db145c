// Stand-in for Unity's standard assets camera script SmoothFollow: while enabled, keeps the camera
// behind and above its target, looking at it.
namespace UnityStandardAssets.Utility
{
	using UnityEngine;

	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
		public float distance = 10f;
		public float height = 5f;

		void LateUpdate()
		{
			if (!target)
				return;
			transform.position = target.position - target.forward * distance + Vector3.up * height;
			transform.LookAt(target.position);
		}
	}
}
