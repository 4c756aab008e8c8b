// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture, UIAtlas), written for this project: they hold their state.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha { get { return color.a; } set { color.a = value; } }

	public void MakePixelPerfect() { }
}

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.black;

	// Visible characters by lines, in units of the label's scale.
	public Vector2 relativeSize
	{
		get {
			string[] lines = NGUITools.StripSymbols(text ?? "").Split('\n');
			int w = 0;
			foreach (string l in lines) if (l.Length > w) w = l.Length;
			return new Vector2(w, lines.Length);
		}
	}
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public UIAtlas atlas;
	public float fillAmount = 1f;
}

public class UISlicedSprite : UISprite { }

public class UITexture : UIWidget
{
	public Texture mainTexture;
	public Shader shader;
}

public class UIAtlas : MonoBehaviour { }
