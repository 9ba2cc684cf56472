// Stand-in for the three Unity Standard Assets scripts the game names (FPSWalker, MouseLook, SmoothFollow):
// small working replacements written from the game's calls, not the published scripts.
using UnityEngine;

public class FPSWalker : MonoBehaviour
{
	public float speed = 6;

	void FixedUpdate()
	{
		var walker = GetComponent<CharacterController>();
		var move = transform.TransformDirection(new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")));
		if (walker != null) walker.Move(move * (speed * Time.deltaTime));
	}
}

public class MouseLook : MonoBehaviour
{
	public float sensitivity = 15;

	void Update()
	{
		transform.Rotate(-Input.GetAxis("Mouse Y") * sensitivity * Time.deltaTime, Input.GetAxis("Mouse X") * sensitivity * Time.deltaTime, 0, Space.World);
	}
}

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10;

	void LateUpdate()
	{
		if (!target) return;
		transform.position = target.position - target.forward * distance;
		transform.LookAt(target);
	}
}
