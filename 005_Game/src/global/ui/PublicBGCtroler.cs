/*
 * Holds two full-screen backgrounds: a texture loaded by path, and a sprite. Showing one hides the
 * other.
 */
using UnityEngine;

/// <summary>
/// 全屏背景：登录、创建角色时的贴图背景，进游戏后的精灵背景。
/// </summary>
public class PublicBGCtroler : MonoBehaviour
{
	public static PublicBGCtroler instance;
	public UITexture UiTextureBG;
	public UISprite UiSpriteBG;

	void Awake()
	{
		instance = this;
		// Children are created only when nothing was assigned in the inspector.
		if (UiTextureBG == null)
			UiTextureBG = NGUITools.AddChild(gameObject).AddComponent<UITexture>();
		if (UiSpriteBG == null)
			UiSpriteBG = NGUITools.AddChild(gameObject).AddComponent<UISprite>();
		UiTextureBG.gameObject.SetActive(false);
		UiSpriteBG.gameObject.SetActive(false);
	}

	public void ShowTextureBG(string path)
	{
		// A missing resource gives a null texture, so an empty background is shown.
		UiTextureBG.mainTexture = Resources.Load(path) as Texture;
		UiTextureBG.gameObject.SetActive(true);
		UiSpriteBG.gameObject.SetActive(false);
	}

	public void HideTheTextureBG()
	{
		UiTextureBG.gameObject.SetActive(false);
		// Clearing the texture drops the reference to the loaded asset.
		UiTextureBG.mainTexture = null;
	}

	public void ShowSpriteBG()
	{
		HideTheTextureBG();
		UiSpriteBG.gameObject.SetActive(true);
	}
}
