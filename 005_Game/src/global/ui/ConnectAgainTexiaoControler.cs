/*
 * Shows or hides the texiao child every frame to match ConnectionAgainLoadingFlag.shouldShowLoad
 * once Init has found it.
 */
using UnityEngine;

/// <summary>
/// 断线重连的转圈（预设 UI/ConnectionAgainParent）：ConnectionAgainLoadingFlag.shouldShowLoad 为真时显示。
/// </summary>
public class ConnectAgainTexiaoControler : MonoBehaviour
{
	private GameObject texiao;

	public void Init()
	{
		texiao = transform.Find("texiao").gameObject;
		texiao.SetActive(false);
	}

	void Update()
	{
		// Before Init runs, texiao is null and nothing happens; SetActive is called only when the
		// state differs.
		if (texiao != null && texiao.activeSelf != ConnectionAgainLoadingFlag.shouldShowLoad)
			texiao.SetActive(ConnectionAgainLoadingFlag.shouldShowLoad);
	}
}
