// The field half of HoraceDestroyTime (inspector fields), missing from the first commit.

public partial class HoraceDestroyTime
{
	// Seconds before the object is removed.
	public float deadTime = 5f;
}
