// The field half of OutPos (inspector fields), missing from the first commit.

public partial class OutPos
{
	// Seconds since the position was last logged.
	public float t;
}
