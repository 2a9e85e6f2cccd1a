// Stand-in for the Standard Assets camera script SmoothFollow: in LateUpdate it keeps the camera
// "distance" behind its target and "height" above it, turning and rising with the damping factors,
// and looks at the target.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void LateUpdate()
	{
		if (target == null)
			return;
		Vector3 targetForward = target.rotation * Vector3.forward;
		Vector3 ownForward = transform.rotation * Vector3.forward;
		float angle = Mathf.LerpAngle(Mathf.Atan2(ownForward.x, ownForward.z) * Mathf.Rad2Deg, Mathf.Atan2(targetForward.x, targetForward.z) * Mathf.Rad2Deg, rotationDamping * Time.deltaTime);
		float y = Mathf.Lerp(transform.position.y, target.position.y + height, heightDamping * Time.deltaTime);
		Vector3 behind = target.position - Quaternion.Euler(0, angle, 0) * Vector3.forward * distance;
		transform.position = new Vector3(behind.x, y, behind.z);
		transform.LookAt(target);
	}
}
