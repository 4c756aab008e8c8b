// The field half of LookatTarget (inspector fields), missing from the first commit.
using UnityEngine;

public partial class LookatTarget
{
	// The objects to look at; index picks the current one.
	public Transform[] target;
	public int index;
}
