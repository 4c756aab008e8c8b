/*
 * On start, finds the UI camera and UIRoot, then places item horizontally using trans's x scale
 * and the camera's pixel width.
 */
using UnityEngine;

public class MapControl : MonoBehaviour
{
    public Transform trans;
	public Transform item;
	
	public Camera uiCamera;
	public UIWidget widgetContainer;
	public UIPanel panelContainer;
	
	public Style style = Style.None;
	public bool runOnlyOnce;
    public Vector2 relativeSize = Vector2.one;
    public Vector2 initialSize = Vector2.one;

	/// <summary>
	/// Backlink to the transform.
	/// </summary>
	
	Transform mTrans;
	UIRoot mRoot;
	Animation mAnim;
	Rect mRect;
    

	public enum Style
	{
		None,
		Horizontal,
		Vertical,
		Both,
		BasedOnHeight,
		FillKeepingRatio,
		FitInternalKeepingRatio,
        BasedOnWidth
	}

	/// <summary>
	/// Initialize all values.
	/// </summary>

	void Awake()
	{

		mAnim = animation;
		mRect = new Rect();
		mTrans = transform;

	}

	/// <summary>
	/// Find needed components.
	/// </summary>
	
	void Start ()
	{
		if (uiCamera == null)
		{
			uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		}
		
		mRoot = NGUITools.FindInParents<UIRoot>(gameObject);

        if (trans != null && item != null) 
        {

            // This is half of the amount by which trans's x scale is larger than the camera width,
            // plus 1. A scale of 1200 with a 960-pixel camera gives 121.
            float position = (trans.localScale.x - uiCamera.pixelRect.width) / 2 + 1.0f;

            item.localPosition =new Vector3(position, item.localPosition.y, item.localPosition.z);
        }
	}

	void Update ()
	{
       
    }

}
