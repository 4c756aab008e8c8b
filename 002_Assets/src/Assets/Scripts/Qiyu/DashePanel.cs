/// <summary>
/// 副本界面
/// </summary>
using System;
using game.facade;
using game.log;
using game.util;
using UnityEngine;
using com.game.common.game.model.vo.qiyu;
using PureMVC.Patterns;
using Object = UnityEngine.Object;
using System.Collections.Generic;
public class DashePanel : MonoBehaviour {
	/// <summary>
	/// Caps the number of dungeon slots; the child objects are named Slot1 to Slot4.
	/// </summary>
	private const int MaxCount = 4;
	public Transform shuaxinCishu;

	public Transform shuaxinDescribe;
	public Transform buttonShuaxin;
	/// <summary>
	/// Set by Init from the remaining challenge count, and read by Fresh to decide whether a
	/// refresh is allowed.
	/// </summary>
	private bool CanShuaXin = false;
	public static DashePanel instance=null;
	/// <summary>
	/// Records the starting colour of every widget under each slot so Init can restore it after
	/// greying. A widget added to a slot after Awake has no entry, and the lookup in Init would
	/// then throw.
	/// </summary>
	void Awake()
	{
		instance = this;
		for (int i = 0; i < MaxCount; i++) {
			UIWidget[] ws = transform.Find("Slot"+(i+1))
				.gameObject.GetComponentsInChildren<UIWidget>();
			for (int j = 0; j < ws.Length; j++) {
				cachedColors.Add(ws[j], ws[j].color);
			}
		}
	}
	private QyDasheInfo _dasheInfo;
	public void Init(Dictionary data){
		
		Debug.LogError("111");
		// The cast throws unless data["data"] holds a QyDasheInfo.
		_dasheInfo =(QyDasheInfo) data["data"];
		shuaxinCishu.GetComponent<UILabel>().text ="今日还可以挑战 "+KindUtil.GetTheCorlor(KindUtil.colorType.orange)+
			_dasheInfo.CanJoinTheBattleNumbers+
			"[-] 次，每天"+KindUtil.GetTheCorlor(KindUtil.colorType.orange)+" 24 [-]点重置" ;

		// The description shows only while challenges remain, and its active state then picks the
		// button sprites, e.g. a count of 0 hides it, shows the grey sprite and clears CanShuaXin.
		shuaxinDescribe.gameObject.SetActive(_dasheInfo.CanJoinTheBattleNumbers>0);
		if(shuaxinDescribe.gameObject.activeSelf){
			CanShuaXin = true;
			buttonShuaxin.Find("Spritehui").gameObject.SetActive(false);
			buttonShuaxin.Find ("Spritelv").gameObject.SetActive (true);
			// With free refreshes left, the remaining free count is shown; otherwise the gold cost
			// is shown.
			if(_dasheInfo.FreeFreshTime>0){
				shuaxinDescribe.GetComponent<UILabel>().text = "刷新有机率挑战更高品质的副本，每天有两次免费刷新的机会，你还有"+KindUtil.GetTheCorlor(KindUtil.colorType.orange)+_dasheInfo.FreeFreshTime+"[-]次免费刷新机会" ;
			}else{
				shuaxinDescribe.GetComponent<UILabel>().text = "免费次数已经用完，每次刷新需要消耗 "+KindUtil.GetTheCorlor(KindUtil.colorType.orange)+_dasheInfo.FreshCost+"[-] 金币" ;
			}
		}else{
			CanShuaXin = false;
			buttonShuaxin.Find("Spritehui").gameObject.SetActive(true);
			buttonShuaxin.Find ("Spritelv").gameObject.SetActive (false);
		}
		Debug.LogError("222");
		// Hides every slot first so unused slots stay hidden, e.g. with two entries Slot3 and
		// Slot4 remain off.
		for (int index = 0; index < MaxCount; index++) {
			transform.Find("Slot"+(index+1)).gameObject.SetActive(false);
		}
	
		if(_dasheInfo.FubenInfos!=null && _dasheInfo.FubenInfos.Count>0){
			
			Debug.LogError("111");
			// Entries past the fourth are ignored. The slot number follows the list index, so an
			// entry with no config leaves its slot hidden without shifting later entries.
			for (int i = 0; i < _dasheInfo.FubenInfos.Count&&i<MaxCount; i++) {

				FubenInfo fInfo = _dasheInfo.FubenInfos[i];

				DasheQiantaiConfig fubenconfig = DasheQiantaiConfigData.getSelf().getfubenData(_dasheInfo.FubenInfos[i].Id);

				
				if(fubenconfig==null)continue;
				transform.Find("Slot"+(i+1)).gameObject.SetActive(true);

				UITools.SetUISprite(transform.Find("Slot"+(i+1)).Find("pinji"),fubenconfig.iconQuality);
				UITools.SetUITexture(transform.Find("Slot"+(i+1)).Find("Texture"),"Icons/icon/"+fubenconfig.iconName);
				if(fInfo.IsOpen){
					UITools.SetUILabel3(transform.Find("Slot"+(i+1)).Find("Labeltitle"),fubenconfig.name,fubenconfig.iconQuality);
				
					UITools.SetUILabel3(transform.Find	("Slot"+(i+1)).Find("name"),fubenconfig.AwardDiscribe,fubenconfig.iconQuality);
				}else{
					UITools.SetUILabel(transform.Find("Slot"+(i+1)).Find("Labeltitle"),fubenconfig.name);
					UITools.SetUILabel(transform.Find	("Slot"+(i+1)).Find("name"),fubenconfig.AwardDiscribe);
				}

				// Slots are reused across Init calls, so an open slot must get its cached colours
				// back or a grey tint from an earlier call would stay.
				if(!fInfo.IsOpen){

					UIWidget[] ws = transform.Find("Slot"+(i+1))
						.gameObject.GetComponentsInChildren<UIWidget>();
					for (int j = 0; j < ws.Length; j++) {
						ws[j].color = Color.grey;
					}
				}else{
					UIWidget[] ws = transform.Find("Slot"+(i+1))
						.gameObject.GetComponentsInChildren<UIWidget>();
					for (int j = 0; j < ws.Length; j++) {
						ws[j].color = cachedColors[ws[j]];
					}
				}
				// Puts the FubenInfo under "data", the same shape slotsOnclick reads.
				UIButtonMessage message = transform.Find("Slot"+(i+1)).gameObject.GetComponent<UIButtonMessage>();
				Dictionary newdata = new Dictionary();
				newdata ["data"] = fInfo;
				message.data=newdata;
			}
		}
	}

	/// <summary>
	/// With a free refresh left, the request is sent at once. Otherwise yuanBao is checked against
	/// FreshCost (e.g. cost 20 with 15 held only shows a message) and then a confirm dialog calls
	/// FreshFuction.
	/// </summary>
	private void Fresh(){

		if(CanShuaXin){
			if(_dasheInfo.FreeFreshTime>0){
				Dictionary data = new Dictionary ();
				data ["type"] = QyDasheType.D_65_QiYu_DaShe_Resfresh;
				Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIU_DASHE", data);
			
			}else{
				
				if (KindUtil.GetHeroInfo().yuanBao<_dasheInfo.FreshCost) {
					SystemInfoControl.Instance.ShowInfo("金币不足");
					return;
				}
				Dictionary data  = new Dictionary();
				data["cont"]="这次刷新需要消耗 "+KindUtil.GetTheCorlor(KindUtil.colorType.orange)+_dasheInfo.FreshCost+"[-] 金币";
				data["target"]=this.gameObject;
				// The dialog calls this method by name on target, so the string must match
				// FreshFuction.
				data["functionName"] = "FreshFuction";
				TanChuKuangControl.Instance.Show(TanChuKuangType.XiTongTiShi,data);
				
			}
		}else{
			SystemInfoControl.Instance.ShowInfo("您今日的挑战次数已经用完啦");
		}


	}
	private void FreshFuction(){
		
		// Closes the confirm dialog, then sends the same refresh request as the free path.
		TanChuKuangControl.Instance.Close();
		Dictionary data = new Dictionary ();
		data ["type"] = QyDasheType.D_65_QiYu_DaShe_Resfresh;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIU_DASHE", data);
	}
	private void slotsOnclick(Dictionary data){
		FubenInfo fInfo= (FubenInfo)data["data"];
		// Only an open dungeon fills and shows the tips panel; a closed one only shows a message.
		if(fInfo.IsOpen){
			
			Transform Tip= transform.Find("Tips");
			
			Tip.gameObject.SetActive(true);
			DasheQiantaiConfig fubenconfig = DasheQiantaiConfigData.getSelf().getfubenData(fInfo.Id);
			if(fubenconfig != null)
			{
				UITools.SetUISprite(Tip.Find("Slot/pinji"),fubenconfig.iconQuality);
				UITools.SetUITexture(Tip.Find("Slot/Texture"),"Icons/icon/"+fubenconfig.iconName);
				UITools.SetUILabel(Tip.Find("fubenmiaoshu"),fubenconfig.GuanKaDiscribe);
				UITools.SetUILabel3(Tip.Find("Slot/name"),fubenconfig.AwardDiscribe,fubenconfig.iconQuality);
				UITools.SetUILabel3(Tip.Find("fubenname"),fubenconfig.name,fubenconfig.iconQuality);
				
				// DestroyImmediate drops childCount right away, which lets this loop end; a
				// deferred Destroy would not change the count during the loop.
				Action<Transform> a=delegate(Transform tf){
					GameObject grid=tf.Find("UIGrid").gameObject;
					while(grid.transform.childCount>0){
						
						Object.DestroyImmediate(grid.transform.GetChild(0).gameObject);
					}	
				};
				a(Tip.Find("awardPanle"));
				
				for(int i=0;i<fInfo.Awards.Count;i++){
					
					GameObject go= Instantiate(Resources.Load("UI/element/FubenAward")) as GameObject;
					Transform ntrans= go.transform;
					// Resets the local transform after reparenting so each award sits at the
					// grid's origin and scale before Reposition lays the awards out.
					ntrans.parent=Tip.Find("awardPanle/UIGrid").transform;
					ntrans.localPosition= Vector3.zero;
					ntrans.localRotation= Quaternion.identity;
					ntrans.localScale= Vector3.one;
					UITools.setSoltHelper(ntrans,ntrans.Find("name"),ntrans.Find("pinji"),UITools.GetQuality1,ntrans.Find("Texture"),null,0,fInfo.Awards[i],ntrans.Find("hunpo"));
				}
				Tip.Find("awardPanle/UIGrid").GetComponent<UIGrid>().Reposition();

			}
			
			
		}else{
			SystemInfoControl.Instance.ShowInfo("这个副本没有开放");
		}
	}
	private void CloseTips(){
	
		Transform Tip= transform.Find("Tips");
		
		Tip.gameObject.SetActive(false);
	}
	private void JinRuFuBen(){
		CloseTips();
		Dictionary data = new Dictionary ();
		data ["type"] = QyDasheType.D_66_QiYu_DaShe_AddfuBen;
		// The request holds only the type key. Loading is shown and the start time and isCheck are
		// set on MainUICtroler before sending.
		Loading.Instance.isLoading(true);
		MainUICtroler.BegainTime = (int)Time.realtimeSinceStartup;
		MainUICtroler.isCheck = true;
		Facade.GetInstance(GameFacade.NET_FACADE).SendNotification("QIU_DASHE", data);
	}

	/// <summary>
	/// Keyed by widget instance and filled only in Awake.
	/// </summary>
	private Dictionary<UIWidget, Color> cachedColors = new Dictionary<UIWidget, Color>();
}
