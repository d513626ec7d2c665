/*
 * Drives the arsenal screen, where the player browses guns, scopes and bullets, buys locked ones
 * with gold and picks the one to play with. Each page shows one of three serialized ItemData
 * lists: ShowItemList fills pooled item tiles from that list, ShowCurrentItem spawns a preview
 * model under the page's root and fills the property texts, and ShowCurrentButton shows either a
 * buy button labelled with the price or a choose button. Choices go into GameController's static
 * prefab fields and are stored in PlayerPrefs as list indices, which LoadChooseItem reads back in
 * Awake. pageID and itemID hold the page and index last shown, and the buy and choose callbacks
 * act on curShowItem.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 弹药库中的UI操作类
/// </summary>
public class UI_ArsenalManagerUI : Jun_ComponentSingletonObject<UI_ArsenalManagerUI>
{
	/// <summary>
	/// 物品数据
	/// </summary>
	[System.Serializable]
	public class ItemData
	{
		/// <summary>
		/// Prefab whose ShootingGun, ShootingRedDot or ShootingBullet component supplies the item's
		/// stats; both InitItemInfo and Unlock read its components.
		/// </summary>
		public GameObject itemPrefab;
		private GameObject m_uiPrefab;
		/// <summary>
		/// Set only by InitItemInfo: 0 for gun, 1 for scope, 2 for bullet; chooseButton_OnClick and
		/// SaveChooseItem branch on these codes.
		/// </summary>
		private int m_itemType;

		/// <summary>
		/// Display snapshot rebuilt by each InitItemInfo call; Unlock only flips its isUnlock flag.
		/// </summary>
		public ItemInfo itemInfo = new ItemInfo();

		public GameObject uiPrefab 
		{
			get{
				return m_uiPrefab;
			}
		}

		public int itemType
		{
			get{
				return m_itemType;
			}
		}

		/// <summary>
		/// 初始化物品信息
		/// </summary>
		public void InitItemInfo(){
			// Replaced on every call, so a prefab with none of the three components leaves the
			// info at its defaults while m_itemType and m_uiPrefab keep their earlier values.
			itemInfo = new ItemInfo();
			if (itemPrefab != null)
			{
				ShootingGun gun = itemPrefab.GetComponent<ShootingGun> ();
				ShootingRedDot redDot = itemPrefab.GetComponent<ShootingRedDot> ();
				ShootingBullet bullet = itemPrefab.GetComponent<ShootingBullet> ();
				// Load is called before each component's fields are read, so the info reflects its
				// state after loading. The three checks are not exclusive: if a prefab carries
				// several components, the later block overwrites the earlier, so bullet wins over
				// scope and scope over gun.
				if (gun != null) {
					gun.Load ();
					itemInfo.propertyValue = gun.power;
					itemInfo.icon = gun.icon;
					itemInfo.name = gun.name;
					itemInfo.isUnlock = gun.isUnlock;
					itemInfo.price = gun.price;
					m_itemType = 0;
					m_uiPrefab = gun.uiModel;
				}
				if (redDot != null) {
					redDot.Load ();
					itemInfo.propertyValue = redDot.zoom;
					itemInfo.icon = redDot.icon;
					itemInfo.name = redDot.name;
					itemInfo.isUnlock = redDot.isUnlock;
					itemInfo.price = redDot.price;
					m_itemType = 1;
					m_uiPrefab = redDot.uiModel;
				}
				if (bullet != null) {
					bullet.Load ();
					itemInfo.propertyValue = bullet.windResistance;
					itemInfo.icon = bullet.icon;
					itemInfo.name = bullet.name;
					itemInfo.isUnlock = bullet.isUnlock;
					itemInfo.price = bullet.price;
					m_itemType = 2;
					m_uiPrefab = bullet.uiModel;
				}
			}

		}
		/// <summary>
		/// 解锁
		/// </summary>
		public void Unlock(){
			// Unlocks each of the three components present on the prefab, then marks the cached
			// info so the UI can update without another InitItemInfo call.
			ShootingGun gun = itemPrefab.GetComponent<ShootingGun> ();
			ShootingRedDot redDot = itemPrefab.GetComponent<ShootingRedDot> ();
			ShootingBullet bullet = itemPrefab.GetComponent<ShootingBullet> ();
			if (gun != null){
				gun.Unlock ();
			}
			if (redDot != null){
				redDot.Unlock ();
			}
			if (bullet != null){
				bullet.Unlock ();
			}
			itemInfo.isUnlock = true;
		}
	}

	/// <summary>
	/// Plain data read by the item tiles and by ShowCurrentItem and ShowCurrentButton.
	/// </summary>
	public class ItemInfo { 
		public ShootingPropertyValue propertyValue;
		public Sprite icon;
		public bool isUnlock = false;
		public int price;
		public string name;
	}

	/// <summary>
	/// Its viewport is resized in Awake to fit the preview area.
	/// </summary>
	public Camera arsenalCamera;
	
	public UI_Arsenal_ItemUI itemUI;

	public Transform itemUIRoot;

	//装备库内容根
	public Transform arsenalRoot; 

	//枪支内容根
	public Transform gunRoot;

	//瞄准镜内容根
	public Transform redDotRoot; 
   
    //子弹内容根
    public Transform bulletRoot;
   
	[Header("Image")]
	//射击物品属性值图标
	public Image propertyValueIcon; 

	[Header("Text")]
	//物品类型名称
	public Text pageNameText; 
	//物品描述文本
	public Text introductionText; 
	//物品属性文本
	public Text propertyValueName;
	//物品属性文本
	public Text propertyValueText;
	//物品名称文本
	public Text NameText;

	[Header("Buttons")]
	//枪支页面按钮
	public GUI_Button gunsPageButton; 
	//瞄准镜页面按钮
	public GUI_Button redDotsPageButton; 
	//子弹页面按钮
	public GUI_Button bulletsPageButton; 
	//购买按钮
	public GUI_Button buyButton; 
	//选择按钮
	public GUI_Button chooseButton;

	//枪支物品数据列表
	public List<ItemData> gunDatas = new List<ItemData>(); 
	//瞄准镜物品数据列表
	public List<ItemData> redDotDatas = new List<ItemData>(); 
	//子弹物品数据列表
	public List<ItemData> bulletDatas = new List<ItemData>();

	//激活状态的页面按钮颜色
	public Color buttonShowColor = Color.white;
	//未激活状态的页面按钮颜色
	public Color buttonHideColor = Color.black;

	/// <summary>
	/// Pool of item tiles shared by all three pages; it only grows, and tiles beyond the current
	/// page's item count stay hidden.
	/// </summary>
	List<UI_Arsenal_ItemUI> itemUIList = new List<UI_Arsenal_ItemUI>();
	//当前页面ID
	private int pageID = 0;
	//当前物品ID
	private int itemID = 0;
	//当前显示的物品
	private ItemData curShowItem;

	[SerializeField]
	//当前显示的物品UI
	private UI_Arsenal_ItemUI curShowItemUI;

	/// <summary>
	/// The single preview model on show; ShowCurrentItem destroys it before spawning the next.
	/// </summary>
	private GameObject curShowModel;

	public override void Awake () {
		base.Awake ();
		gunsPageButton.SetNewListener (gunsPageButton_OnClick);
		redDotsPageButton.SetNewListener (redDotsPageButton_OnClick);
		bulletsPageButton.SetNewListener (bulletsPageButton_OnClick);
		buyButton.SetNewListener (buyButton_OnClick);
		chooseButton.SetNewListener (chooseButton_OnClick);

		// Load and set choose item
		LoadChooseItem ();

        // Width the screen would have at 16:9 for its height, so the camera margins scale with
        // height. For 1920x1080 it is 1920, giving rectx 0.183 and width 0.027, so the rect is
        // (0.183, 0.21, 0.79, 0.56); for 2340x1080 rectx drops to about 0.150 and the viewport
        // widens to about 0.828.
        float screenScale = Screen.height * 1920f / 1080f;
        float rectx = (screenScale * 0.183f) / Screen.width;
        float width = (screenScale * 0.027f) / Screen.width;

        arsenalCamera.rect = new Rect(rectx, 0.21f, 1 - rectx - width, 0.56f);
	}

	/// <summary>
	/// 显示物品列表
	/// </summary>
	/// <param name="id">类型</param>
	public void ShowItemList(int id){
		// All tiles are hidden first and SetItemUIList reactivates only as many as the new page
		// has, so tiles left over from a longer page stay hidden.
		HideAllItemUI ();
		SetItemUIList (id);
		switch (id) {
		case 0:
			introductionText.text = "选择一把枪来玩这个游戏.";
			pageNameText.text = "枪支";
			SetSelectPageButton (gunsPageButton);
			break;
		case 1:
			introductionText.text = "选择一个瞄准镜来玩这个游戏.";
			pageNameText.text = "瞄准镜";
			SetSelectPageButton (redDotsPageButton);
			break;

		case 2:
			introductionText.text = "选择一种弹药来玩这个游戏.";
			pageNameText.text = "弹药";
			SetSelectPageButton (bulletsPageButton);
			break;
		}
		// pageID must be set before ShowCurrentItem, which picks its list by pageID; the selection
		// always resets to the first item of the page.
		pageID = id;
		curShowItemUI = itemUIList.Count > 0 ? itemUIList [0] : null;
		ShowCurrentItem (0);
	}

	/// <summary>
	/// 设置物品UI列表
	/// </summary>
	/// <param name="id">类型</param>
	public void SetItemUIList(int id){
		switch (id) {
		case 0:
			// Each item's info is rebuilt from its prefab every time the page is shown, so unlocks
			// and loaded state are picked up.
			for (int i = 0; i < gunDatas.Count; i++) {
				UI_Arsenal_ItemUI ui = GetItemUI (i);
				ItemData itemData = gunDatas [i];
				itemData.InitItemInfo ();
				ui.SetItemData (itemData, i);
			}
			break;
		case 1:
			for (int i = 0; i < redDotDatas.Count; i++) {
				UI_Arsenal_ItemUI ui = GetItemUI (i);
				ItemData itemData = redDotDatas [i];
				itemData.InitItemInfo ();
				ui.SetItemData (itemData, i);
			}
			break;
		case 2:
			for (int i = 0; i < bulletDatas.Count; i++) {
				UI_Arsenal_ItemUI ui = GetItemUI (i);
				ItemData itemData = bulletDatas [i];
				itemData.InitItemInfo ();
				ui.SetItemData (itemData, i);
			}
			break;
		}
	}

	/// <summary>
	/// 通过索引获取物品UI
	/// </summary>
	/// <returns>物品UI</returns>
	/// <param name="index">索引位置</param>
	private UI_Arsenal_ItemUI GetItemUI(int index){
		// Reuses the pooled tile at index, else instantiates one. Callers walk indices upward from
		// 0, so a newly appended tile lands at exactly the requested index.
		UI_Arsenal_ItemUI itemUI = null;
		if (index < itemUIList.Count) {
			itemUI = itemUIList [index];
		}
		else{
			itemUI = GetItemUI();
		}
		itemUI.gameObject.SetActive (true);
		return itemUI;
	}

	/// <summary>
	/// 获取物品UI
	/// </summary>
	/// <returns>物品UI</returns>
	private UI_Arsenal_ItemUI GetItemUI(){
		// New tiles are parented under itemUIRoot, wired to ItemUI_OnClick and added to the pool.
		GameObject itemGO = GameObject.Instantiate (itemUI.gameObject,itemUIRoot);
		UI_Arsenal_ItemUI ui = itemGO.GetComponent<UI_Arsenal_ItemUI> ();
		ui.SetNewListener (ItemUI_OnClick);
		itemUIList.Add (ui);
		return ui;
	}

	/// <summary>
	/// 隐藏所有物品UI组件
	/// </summary>
	private void HideAllItemUI(){
		foreach (UI_Arsenal_ItemUI ui in itemUIList) {
			ui.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// 显示当前Item
	/// </summary>
	/// <param name="index">索引位置</param>
	private void ShowCurrentItem(int index){
		// Keeps at most one preview model in the scene.
		if (curShowModel != null) {
			Destroy (curShowModel);
		}
		switch (pageID) {
		case 0:
			// The index is checked against the current page's list; only an in-range index updates
			// curShowItem and itemID and spawns that item's uiPrefab under the page's root.
			if (index < gunDatas.Count) {
				ItemData itemData = gunDatas [index];
				curShowItem = itemData;
				itemID = index;
				curShowModel = GameObject.Instantiate (itemData.uiPrefab, gunRoot);
			}
			break;
		case 1:
			if (index < redDotDatas.Count) {
				ItemData itemData = redDotDatas [index];
				curShowItem = itemData;
				itemID = index;
				curShowModel = GameObject.Instantiate (itemData.uiPrefab, redDotRoot);
			}
			break;

		case 2:
			if (index < bulletDatas.Count) {
				ItemData itemData = bulletDatas [index];
				curShowItem = itemData;
				itemID = index;
				curShowModel = GameObject.Instantiate (itemData.uiPrefab, bulletRoot);
			}
			break;
		}

		ShootingPropertyValue propertyValue = curShowItem.itemInfo.propertyValue;
		propertyValueIcon.sprite = propertyValue.icon;

        // The description and value texts depend on both the property name and, for Power, its
        // exact value. Only the values 3, 8 and 14 get special text; any other value falls back to
        // the plain label.
        switch (propertyValue.name)
        {
            case "Power":
                propertyValueName.text = "威力";
                switch (propertyValue.value.ToString())
                {
                    case "3": propertyValueName.text = "吃鸡中最常见的狙击步枪，手感较好"; break;
                    case "8": propertyValueName.text = "单发威力强大，一枪爆头，手感极好"; break;
                    case "14": propertyValueName.text = "史上最强，威力变态，弥补你的吃鸡遗憾"; break;
                    default: propertyValueName.text = "威力"; break;
                }
                break;
            case "Zoom":
                propertyValueName.text = "放大倍数";
                break;
            case "Wind Resistance":
                propertyValueName.text = "风向阻力";
                break;
        }
        // The value text uses the same keys; non-Power properties switch on an empty string and so
        // always take the default, e.g. a Zoom whose value prints as 4 shows "+4%！".
        switch (propertyValue.name == "Power" ? propertyValue.value.ToString() : "")
        {
            case "3": propertyValueText.text = "威力+3%"; break;
            case "8": propertyValueText.text = "威力+8%"; break;
            case "14": propertyValueText.text = "威力+14%"; break;
            default: propertyValueText.text = "+"+ propertyValue.value.ToString() + "%！"; break;
        }

		// The preview is reset to its parent root's origin and orientation, so each root's own
		// transform decides how models are framed.
		if (curShowModel != null) {
			curShowModel.transform.localEulerAngles = Vector3.zero;
			curShowModel.transform.localPosition = Vector3.zero;
		}

		ShowCurrentButton ();
	}

	/// <summary>
	/// 显示当前页面的按钮
	/// </summary>
	private void ShowCurrentButton(){
		// Unlocked items show the choose button, labelled differently when the item is already a
		// current selection; locked items show the buy button with the price as its label.
		if (curShowItem.itemInfo.isUnlock) {
			buyButton.gameObject.SetActive (false);
			chooseButton.gameObject.SetActive (true);
			if (IsEquipped (curShowItem)) {
				chooseButton.SetText ("确认选择");
			} else {
				chooseButton.SetText ("选择");
			}
		} else {
			buyButton.gameObject.SetActive (true);
			chooseButton.gameObject.SetActive (false);
			buyButton.SetText (curShowItem.itemInfo.price.ToString());
		}
		NameText.text = curShowItem.itemInfo.name;
	}

	#region 回调
	/// <summary>
	/// 物品UI鼠标点击事件回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void ItemUI_OnClick(GameObject go){
		// ui.ID is the list index given by SetItemData in SetItemUIList, so it indexes the current
		// page's list.
		UI_Arsenal_ItemUI ui = go.GetComponent<UI_Arsenal_ItemUI> ();
		curShowItemUI = ui;
		ShowCurrentItem (ui.ID);
	}
	/// <summary>
	/// 枪支页面按钮鼠标点击事件回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void gunsPageButton_OnClick(GameObject go){
		// Clicking the page already open does nothing, keeping the current selection.
		if (pageID == 0) {
			return;
		}
		ShowItemList (0);
	}
	/// <summary>
	/// 瞄准镜页面按钮鼠标点击事件回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void redDotsPageButton_OnClick(GameObject go){
		if (pageID == 1) {
			return;
		}
		ShowItemList (1);
	}

	/// <summary>
	/// 子弹页面按钮鼠标点击事件回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void bulletsPageButton_OnClick(GameObject go){
		if (pageID == 2) {
			return;
		}
		ShowItemList (2);
	}

	/// <summary>
	/// 购买按钮鼠标点击事件回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void buyButton_OnClick(GameObject go){
		
		if (curShowItem != null) {
			// An item already owned is never charged again.
			if (curShowItem.itemInfo.isUnlock) {
				return;
			}
			// Gold is deducted first; the unlock, the button refresh and the selected tile's
			// refresh follow.
			if (PlayerDataManager.inter.gold >= curShowItem.itemInfo.price) {
				PlayerDataManager.inter.gold -= curShowItem.itemInfo.price;
				if (curShowItem.itemPrefab != null) {
					curShowItem.Unlock ();
					ShowCurrentButton ();
					if (curShowItemUI != null) {
						curShowItemUI.SetItemData (curShowItem);
					}
                    UI_TipsUI.instance.Show("购买成功!");
                }
			}else{
                UI_TipsUI.instance.Show("你的钱不够!");
                ExternalAndroidController.Inter.OBLB("5");
            }
		}
	}

	/// <summary>
	/// 选择按钮鼠标点击事件回调
	/// </summary>
	/// <param name="go">Go.</param>
	private void chooseButton_OnClick(GameObject go){
		if (curShowItem != null) {
			// Writes the chosen prefab into the GameController slot matching the item's type;
			// ShowCurrentButton then sees it as equipped and relabels the choose button.
			switch (curShowItem.itemType) {
			case 0:
				GameController.gunPrefab = curShowItem.itemPrefab.GetComponent<ShootingGun> ();
				break;
			case 1:
				GameController.redDotPrefab = curShowItem.itemPrefab.GetComponent<ShootingRedDot> ();
				break;
			case 2:
				GameController.bulletPrefab = curShowItem.itemPrefab.GetComponent<ShootingBullet> ();
				break;
			}
			ShowCurrentButton ();
			// Saves itemID, the index last set by ShowCurrentItem, which is curShowItem's position
			// in its page list.
			SaveChooseItem (curShowItem.itemType);
		}
	}
	#endregion

	/// <summary>
	/// 改变选中页面按钮的背景色
	/// </summary>
	/// <param name="selectButton">选着的按钮.</param>
	private void SetSelectPageButton(GUI_Button selectButton){
		// Every page button is dimmed and then the selected one is lit; null buttons are skipped.
		if (gunsPageButton != null) {
			gunsPageButton.targetGraphic.color = buttonHideColor;
		}
		if (redDotsPageButton != null) {
			redDotsPageButton.targetGraphic.color = buttonHideColor;
		}
		if (bulletsPageButton != null) {
			bulletsPageButton.targetGraphic.color = buttonHideColor;
		}
		if (selectButton != null) {
			selectButton.targetGraphic.color = buttonShowColor;
		}
	}

	/// <summary>
	/// 装备配置
	/// </summary>
	/// <returns><c>true</c>, if equipped, <c>false</c> otherwise.</returns>
	/// <param name="thisData">This data.</param>
	public bool IsEquipped(ItemData thisData){
		// Compares the item's prefab against all three selections regardless of the item's own
		// type.
		if (GameController.gunPrefab != null && GameController.gunPrefab.gameObject == thisData.itemPrefab.gameObject) {
			return true;
		}
		if (GameController.redDotPrefab != null && GameController.redDotPrefab.gameObject == thisData.itemPrefab.gameObject) {
			return true;
		}
		if (GameController.bulletPrefab != null && GameController.bulletPrefab.gameObject == thisData.itemPrefab.gameObject) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// 加载选择的物品
	/// </summary>
	private void LoadChooseItem(){
		// PlayerPrefs.GetInt returns 0 for a missing key, so with nothing saved the first entry of
		// each list becomes the selection. An index past the list or an entry without a prefab
		// leaves that GameController slot untouched.
		int igun = PlayerPrefs.GetInt ("PlayerChooseGunID");
		int iRedDot = PlayerPrefs.GetInt ("PlayerChooseSnipeMirrorID");
		int iBullet = PlayerPrefs.GetInt ("PlayerChooseBulletID");
		if (igun < gunDatas.Count && gunDatas [igun].itemPrefab != null){
			GameController.gunPrefab = gunDatas [igun].itemPrefab.GetComponent<ShootingGun> ();
		}
		if (iRedDot < redDotDatas.Count && redDotDatas [iRedDot].itemPrefab != null){
			GameController.redDotPrefab = redDotDatas [iRedDot].itemPrefab.GetComponent<ShootingRedDot> ();
		}
		if (iBullet < bulletDatas.Count && bulletDatas [iBullet].itemPrefab != null){
			GameController.bulletPrefab = bulletDatas [iBullet].itemPrefab.GetComponent<ShootingBullet> ();
		}
	}

	/// <summary>
	/// 保存选择的物品
	/// </summary>
	private void SaveChooseItem(int itemType){
		// Keys must match the ones read by LoadChooseItem.
		switch (itemType) {
		case 0:
			PlayerPrefs.SetInt ("PlayerChooseGunID", itemID);
			break;
		case 1:
			PlayerPrefs.SetInt ("PlayerChooseSnipeMirrorID", itemID);
			break;
		case 2:
			PlayerPrefs.SetInt ("PlayerChooseBulletID", itemID);
			break;
		}
	}

	/// <summary>
	/// Opening the screen always lands on the gun page; ShowItemList is called directly, bypassing
	/// the same-page check in gunsPageButton_OnClick.
	/// </summary>
	public override void Show ()
	{
		base.Show ();
		arsenalRoot.gameObject.SetActive (true);
		ShowItemList (0);
	}

	public override void Hide ()
	{
		base.Hide ();
		arsenalRoot.gameObject.SetActive (false);
	}
}
