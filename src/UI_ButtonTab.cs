/*
 * Tab button that switches its own look between highlighted and normal: Awake caches its
 * background, label and icon from fixed child names, and Highlight and ClearHighlight change
 * colour, label alpha, icon position and icon scale. Because the script also runs in edit mode,
 * each public method calls Awake itself when its cache is still empty. OddsOb reads state from
 * ExternalAndroidController and may switch HbUiManager's UI type.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UI_ButtonTab : MonoBehaviour {
    public enum UIType
    {
        GameLevel,
        Hunt,
        Battle,
        Arsenal,
        Store
    }

	private Image background;
	private Image iconImage;
	private GUI_Button button;
	private Text nameUI;
	private Transform iconUI;
	public Color highlightColor = Color.green;
	public Color standardColor = Color.white;

	private int m_id;
	[SerializeField]private UIType UiType;

	private static bool ReadOnly = true;

	/// <summary>
	/// SetID writes the same field.
	/// </summary>
	public int id{ 
		get{
			return m_id;
		}
		set{
			m_id = value;
		}
	}

	public UIType uiType{
		get{
			return UiType;
		}
		set{
			UiType = value;
		}
	}

	void Awake() {
		background = GetComponent<Image> ();
		button = GetComponent<GUI_Button> ();
		// Requires children named "Name" and "Icon", the latter with an "IconImage" child; a
		// missing one throws here.
		nameUI = transform.Find ("Name").GetComponent<Text> ();
		iconUI = transform.Find ("Icon");
		iconImage = iconUI.Find ("IconImage").GetComponent<Image> ();
	}

	public void OddsOb(){
		if (ExternalAndroidController.Inter.G_gameType != ExternalAndroidController.GameType.SHENHEBAO) {
			if (ExternalAndroidController.Inter.ObOdds0)
            {
            }
              
		}

		// Sets the DAYOFGOLD UI type only for the HEIBAO game type with ObOdds2 set and HBCount
		// under 10.
		if (ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.HEIBAO || ExternalAndroidController.Inter.G_gameType == ExternalAndroidController.GameType.HEIBAO) {
			if (ExternalAndroidController.Inter.ObOdds2) {
				if (ExternalAndroidController.Inter.HBCount < 10) {
                    HbUiManager.Inter.HBUiType = HbUiManager.HbUiType.DAYOFGOLD;
				}
			}
		}
	}
	

	public void SetID(int setID){
		m_id = setID;
	}

	public void Highlight(){
		// Highlight uses full label alpha, an icon at x -70 and full scale; ClearHighlight uses
		// alpha 0.7, x -50, scale 0.7 and a gray icon tint.
		if (nameUI == null) {
			Awake ();
		}
		background.color = highlightColor;
		nameUI.color = new Color (nameUI.color.r,nameUI.color.g,nameUI.color.b,1);
		iconUI.localPosition = new Vector3 (-70, 0, 0);
		iconUI.localScale = Vector3.one;
		if (iconImage != null) {
			iconImage.color = Color.white;
		}

	}

	public void ClearHighlight(){
		if (nameUI == null) {
			Awake ();
		}
		background.color = standardColor;
		nameUI.color = new Color (nameUI.color.r,nameUI.color.g,nameUI.color.b,0.7f);
		iconUI.localPosition = new Vector3 (-50, 0, 0);
		iconUI.localScale = Vector3.one * 0.7f;
		if (iconImage != null) {
			iconImage.color = new Color (0.7f, 0.7f, 0.7f, 1);
		}
	}

	public void SetSize(float width,float high){
		if (background == null) {
			Awake ();
		}
		(background.transform as RectTransform).sizeDelta = new Vector2 (width, high);
	}

	public void SetNewListener(GUI_Button.OnGUI_ButtonEventClick buttonEvent){
		if (button == null) {
			Awake ();
		}
		button.SetNewListener (buttonEvent);
	}
}
