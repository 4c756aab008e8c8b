// The field half of RotationTarget (inspector fields), missing from the first commit.
using UnityEngine;

public partial class RotationTarget
{
	// The point to turn around (around the world up axis) and the speed in degrees a second.
	public Vector3 targetPos;
	public float rotSpeed = 30f;
}
