using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;



/// <summary>
/// Only a constructor whose source role lookup succeeds sets isInited; exec and the stage methods
/// expect sourceRole, CurrentSkill and teXiaoConfig to be set.
/// </summary>
public class CommanComand :BaseCommand {
	
	private const  float Speed_X = 20.0f;
	private const  float Speed_Y = 30.0f;
	public CommanComand( BattleData data,int turnNumber,CommandCompleteDelegate completeHandle):base(){
		this.completeHandle = completeHandle;
		this.effetives = data.effetives;
		this.sourceId = data.sourceId;
		this.sourceRole = BattleManager.getSelf().getBattleRole(this.sourceId);
		// Returning here leaves isInited false, so getTheEffetiveNames returns null and none of
		// the skill or effect fields below are loaded.
		if (sourceRole == null) {
			return;
		}
		// Snapshot of the source role's transform; doOver and the return tween in stepThree put
		// these values back. stepOne overwrites backUpPosition again just before it shifts the
		// role.
		backUpPosition = sourceRole.battleRole.gameObject.transform.localPosition;
		backUpRotion = sourceRole.battleRole.gameObject.transform.localRotation;
		backUpScale = sourceRole.battleRole.gameObject.transform.localScale;
		this.turnNum = turnNumber;
		skillId = data.skillId;
		// The skill config supplies the action names, position type and effect type; the effect
		// config found through its TeXiaoID supplies effect names, frame rate factors, sounds and
		// the shake flag.
		CurrentSkill = JiNengConfigData.getSelf().dataDic[skillId];
		// kinds equal to 1 means not hidden and any other value hides; stepOne, stepTwo and
		// stepThree each overwrite this from their own per-stage flag before use.
		isAttackHide = CurrentSkill.kinds ==1 ? false:true;
		teXiaoConfig  = TeXiaoConfigData.GetSelf().GetTheTexiao( CurrentSkill.TeXiaoID);
		skillName =  CurrentSkill.name;
		this.needShake = teXiaoConfig.NeedShake;
		this.actionPositonType = CurrentSkill.chuShouDongZuoLeiXing;
		this.effectiveType = CurrentSkill.faQiTeXiaoLeiXing;
		this.qishouAction = CurrentSkill.qiShouDongZuo; 
		this.chushouAction = CurrentSkill.chuShouDongZuoId;
		this.hitAction = CurrentSkill.shouJiDongZuoId;
		this.startEffect = teXiaoConfig.faQiTeXiaoID;
		this.feixingEffect = teXiaoConfig.QiShouTeXiao;
		this.hitEffect = teXiaoConfig.shouJiTeXiaoId;
		this.startZhenPin =  teXiaoConfig.FaQiZhenPin;
		this.feiXingZhenPin = teXiaoConfig.FeixingZhenPin;
		this.hitZhenPin = teXiaoConfig.ShouJiZhenPin;
		// Kept as text so SetPosition can switch on "1" and "2".
		this.touchEffect = teXiaoConfig.TouchEffect.ToString();
		isInited = true;
	}

	MyUpdateManager.OnUpdate TiaoYueUpdate;
	MyUpdateManager.OnUpdate animationUpdate;

	/// <summary>
	/// Moves tarGameObject from `from` toward `to` with a fixed-step projectile model, or, for
	/// actionType 4, just calls startAction. startAction fires on the first update tick,
	/// dingDianAction once vertical speed reaches zero or below, and BackToGroudAction once x
	/// passes the target x in the direction of travel; each fires at most once. The created update
	/// is written back through SelfUpDate so callbacks capturing the caller's local can remove it
	/// with MyUpdateManager.RemoveUpdate.
	/// </summary>
	private void doAction( GameObject tarGameObject,
	                      Vector2? from, 
	                      Vector2? to,
	                      float timeALLTotaltime,
	                      int actionType,
	                      bool isHide,
	                      bool needHuanXiang
	,System.Action startAction
	,System.Action dingDianAction 
	,System.Action BackToGroudAction
	,ref MyUpdateManager.OnUpdate SelfUpDate) {
		// Hiding happens before the null check, so a call with a missing point still leaves the
		// object invisible.
		if (isHide) {
			UIPanel panel = tarGameObject.GetComponent<UIPanel>();
			panel.alpha =0;
		}
		Vector3 myFrom = Vector3.zero;
		Vector2 myTo = Vector3.zero;
		if (to == null || from == null) {
			return;
		}
		myTo = (Vector2)to;
		myFrom = (Vector3)from;
	
		Vector2 CurrentTargetPosition = new Vector2 (myTo.x, myTo.y);
		Vector2 CurrentSourcePostion = new Vector2 (myFrom.x, myFrom.y);
		Vector3 backuPosition = tarGameObject.transform.localPosition;
		
		float currentSpeed_X = 0;
		float currentSpeed_Y = 0;
		float accelerated_Y = 0;
		// actionType 0: vertical hop only, starting at Speed_Y (30) and slowing by 10 per second
		// of tick time.
		if (actionType ==0) {
			currentSpeed_X = 0;
			currentSpeed_Y = Speed_Y;
			accelerated_Y = 10f;
		}else if (actionType == 1) {
			currentSpeed_X = (CurrentTargetPosition.x-CurrentSourcePostion.x)/timeALLTotaltime;
			currentSpeed_Y = Speed_Y;
			accelerated_Y = Speed_Y/(timeALLTotaltime/2);
		}else if (actionType ==2 ) {
			currentSpeed_X = (CurrentTargetPosition.x-CurrentSourcePostion.x)/timeALLTotaltime;
			currentSpeed_Y = (CurrentTargetPosition.y-CurrentSourcePostion.y)/timeALLTotaltime;
			accelerated_Y =0;
		}else if (actionType == 4) {
			currentSpeed_X = 0;
			currentSpeed_Y = 0;
			accelerated_Y = 0;
			if (startAction !=null) {
				startAction();
			}
			return;
		}
		
		Vector3 CurrentSourceRolePosition = CurrentSourcePostion;
		// Captured by the update closure; these flags make each callback fire only once however
		// many ticks follow.
		bool startActionHadDo =false;
		bool dingdianActionHadDo = false;
		bool backToGroudActionHadDo = false;
		SelfUpDate = new MyUpdateManager.OnUpdate ((time) => {
			if (!startActionHadDo) {
				startActionHadDo = true;
				if (startAction !=null) {
					startAction();
				}
			}
			// Vertical speed is reduced before it is used for this tick's step, so the height
			// reached depends slightly on frame length.
			float delta_X = currentSpeed_X * time;
			float speed_Y_2 = currentSpeed_Y - (accelerated_Y * time);
			float delta_Y = speed_Y_2 * time;
			currentSpeed_Y =speed_Y_2;
			if (currentSpeed_Y <=0) {
				if (dingDianAction != null && !dingdianActionHadDo) {
					dingdianActionHadDo = true;
					dingDianAction();
				}
			}
			
			
			// z is read from the object's current position each tick, so only x and y are driven
			// here and stepOne's z shift of -100 stays.
			CurrentSourceRolePosition = new Vector3( CurrentSourceRolePosition.x + delta_X,CurrentSourceRolePosition.y + delta_Y, tarGameObject.transform.localPosition.z);
			// Crossing is tested in the direction of travel; when the target x equals the source x
			// neither branch matches and BackToGroudAction never fires.
			if (CurrentTargetPosition.x > CurrentSourcePostion.x) {
				if (CurrentSourceRolePosition.x >= CurrentTargetPosition.x) {
					if (BackToGroudAction!=null && !backToGroudActionHadDo) {
						backToGroudActionHadDo =true ;
						BackToGroudAction();
					}
				}
			}
			else if (CurrentSourcePostion.x > CurrentTargetPosition.x) {
				if (CurrentSourceRolePosition.x <= CurrentTargetPosition.x) {
					if (BackToGroudAction!=null && !backToGroudActionHadDo) {
						backToGroudActionHadDo =true ;
						BackToGroudAction();
					}
				}
			}
			
			tarGameObject.transform.localPosition = CurrentSourceRolePosition;
		});
	
		MyUpdateManager.AddUpdate(null,1,SelfUpDate);
	}
	/// <summary>
	/// Spawns one visual effect by name. Names ending in _3D become a PatAnimation with only the
	/// play-complete callback, and "-1" returns at once. Other names become a SpriteEffectAnimation
	/// under BattleManager root: with isAlone it starts at sourcePostion and tweens to
	/// targetPosition, reporting through positonOverCallback when the tween ends; otherwise it sits
	/// on parent's position and reports through PlayOverCallBack when the animation ends.
	/// </summary>
	private void showEffect( GameObject parent,
	                        bool isAlone,
	                        Vector2 sourcePostion,
	                        Vector2 targetPosition,
	                        string name,
	                        float zhenPin,
	                        int totalFrams,
	                        Action<IAnimation> PlayOverCallBack,
	                        Action<SpriteEffectAnimation> positonOverCallback)
	{

		// This branch places nothing and ignores isAlone, the positions and the frame rate.
		if (name.EndsWith("_3D")) { //3d的攻击特效
			
			PatAnimation EffectAnimation;
			EffectAnimation = new PatAnimation(name);
			if (PlayOverCallBack != null)
				EffectAnimation.PlayCompleteEvent += (object @object, System.EventArgs arv) =>
			{
				PlayOverCallBack(EffectAnimation);
			};
			return;
		}
		// Returns before any callback is attached, so a caller must not take a lock for an effect
		// named "-1".
		if (name.Equals("-1")) {
			return;
		}

		GameObject effectParent = null;
		float effectRotation = 0;
		// Angle in degrees from source to target, in [0, 360): axis-aligned offsets are set
		// directly, others use atan times 57.29578 (180/pi) corrected by quadrant. Example: offset
		// (-10, 10) gives atan(-1) = -45, plus 180 = 135; offset (10, -10) gives -45 plus 360 =
		// 315.
		float xOffset = targetPosition.x - sourcePostion.x;
		float yOffset = targetPosition.y - sourcePostion.y;
		if (xOffset == 0 && yOffset != 0) {
			effectRotation = yOffset > 0 ? 90 : 270;
		} else if (xOffset == 0 && yOffset == 0) {
			effectRotation = 0;
		} else if (yOffset == 0 && xOffset != 0) {
			effectRotation = xOffset > 0 ? 0 : 180;
		} else {
			float tanNum = Mathf.Atan(yOffset / xOffset);
			effectRotation = 57.29578f * tanNum;
			if (xOffset < 0) {
				// Both arms add 180, which moves any leftward offset into the range above 90 and
				// below 270.
				effectRotation = effectRotation > 0 ? effectRotation + 180 : effectRotation + 180;
			} else if (xOffset > 0) {
				effectRotation = effectRotation > 0 ? effectRotation : effectRotation + 360;
			}
		}
		// Angles above 90 and below 270 are flipped by 180 degrees; exactly 90 and 270 are not
		// flipped, 180 is.
		float flipx = 0;
		if (effectRotation > 90 && effectRotation <= 180) {
			flipx = 180;
		} else if (effectRotation > 180 && effectRotation < 270) {
			flipx = 180;
		}
		// buffZhenPin is the animation rate after scaling DEFAULT_SPEED by zhenPin and flooring,
		// and timeToRun is how long totalFrams take at that rate. Example: if DEFAULT_SPEED is 20,
		// zhenPin 1.5 gives 30 and 12 frames take 0.4 s. zhenPin must keep the floored product at
		// 1 or more, since 0 makes the float division infinite.
		int frame = SpriteEffectAnimation.DEFAULT_SPEED;
		int buffZhenPin = Mathf.FloorToInt(zhenPin * frame);
		float timeToRun = (float)totalFrams / buffZhenPin;
		// Travelling effect: rotated about z by the angle, then about x by the flip, and moved by
		// a TweenPosition lasting timeToRun, the same length as the animation.
		if (isAlone) {
			effectParent = BattleManager.getSelf().root;
			SpriteEffectAnimation EffectAnimation = new SpriteEffectAnimation(effectParent, name, buffZhenPin, false);
			
			EffectAnimation.effect.transform.localPosition = new Vector3(sourcePostion.x, sourcePostion.y , EffectAnimation.effect.transform.localPosition.z);
			Vector3 targetPostion = new Vector3(targetPosition.x,targetPosition.y,EffectAnimation.effect.transform.localPosition.z);
			EffectAnimation.effect.transform.Rotate(new Vector3(0, 0, 1), effectRotation, Space.Self);
			EffectAnimation.effect.transform.Rotate(new Vector3(1, 0, 0), flipx, Space.Self);
			TweenPosition tn = TweenPosition.Begin(EffectAnimation.effect.gameObject, timeToRun, targetPostion);
			if (positonOverCallback != null) {
				tn.onFinished = delegate(UITweener Tween) {
					positonOverCallback(EffectAnimation);
				};
			}
		} else {
			// Stationary effect on parent's current spot; only the flip about y is applied, so
			// targetPosition affects nothing but that flip.
			effectParent = BattleManager.getSelf().root;
			SpriteEffectAnimation EffectAnimation = new SpriteEffectAnimation(effectParent, name, buffZhenPin, false);
			EffectAnimation.effect.transform.localPosition = new Vector3(parent.transform.localPosition.x, parent.transform.localPosition.y, EffectAnimation.effect.transform.localPosition.z);
			EffectAnimation.effect.transform.Rotate(new Vector3(0, 1, 0), flipx, Space.Self);
			if (PlayOverCallBack != null)
				EffectAnimation.PlayCompleteEvent += (object @object, System.EventArgs arv) =>
			{
				PlayOverCallBack(EffectAnimation);
			};
		}
	} 
	#region implemented abstract members of BaseCommand

	bool isInited = false;
	/// <summary>
	/// Returns the start, flying and hit effect names in that order, skipping "-1", null and empty;
	/// null when the constructor stopped early. It reads startEffect as it stands, and stepOne may
	/// later replace that name with teXiaoConfig.diziTexiao or a _3D name.
	/// </summary>
	public override List<string> getTheEffetiveNames ()
	{
		if (isInited) {
			List<string> EffectiveNames =  new List<string>();
			Action<string> AddInCurrentBattle = (string name) => {
				if (name != "-1")
				{
					if (!string.IsNullOrEmpty(name))
						EffectiveNames.Add(name);
				}
			};
			AddInCurrentBattle(startEffect);
			AddInCurrentBattle(feixingEffect);
			AddInCurrentBattle(hitEffect);

			return EffectiveNames;
		} else
		{
			return null;
		}
	}
	/// <summary>
	/// Both stay -1 until set from the skill config; the stage switches act on values 0 and 2 only.
	/// </summary>
	private int actionPositonType = -1;
	private int effectiveType = -1;

	/// <summary>
	/// Pending-completion counters keyed by stage name; only each list's length matters and the
	/// bool values are never read. Through markTheBlock a key is present exactly while its count is
	/// above zero, which is what the stages' ContainsKey checks test.
	/// </summary>
	Dictionary<string, List<bool>> stepBlock = new Dictionary<string, List<bool>>();

	/// <summary>
	/// Living targets gathered by ShowFirstTarget; several stage branches take one lock and spawn
	/// one effect per entry.
	/// </summary>
	List<BattleRole> postionsLives = new List<BattleRole>();
	Vector3 backUpPosition = Vector3.zero;
	Quaternion backUpRotion = Quaternion.identity;
	Vector3 backUpScale = Vector3.one;
	/// <summary>
	/// Fills postionsLives with every living target, picks the first living one in effetives order
	/// as firstTarget and shows both combatants' names in the battle UI. Dead targets met before
	/// the first living one get the death visuals. Returns false when no target is alive, which
	/// sends exec straight to doOver.
	/// </summary>
	bool ShowFirstTarget()
	{
		BattleRole tf = null;
		Effetive currentEffetive = null;
		if (effetives.Count > 0)
		{
			
			for (int i = 0; i < effetives.Count; i++)
			{
				currentEffetive = (Effetive)effetives[i];
				tf = BattleManager.getSelf().getBattleRole(currentEffetive.targetId);
				// getBattleRole's result is used without a null check, so every targetId must
				// resolve to a role.
				if (!tf.isDead)
				{
					postionsLives.Add(tf);
				}
			}

			for (int i = 0; i < effetives.Count; i++)
			{
				currentEffetive = (Effetive)effetives[i];
				tf = BattleManager.getSelf().getBattleRole(currentEffetive.targetId);
				if (tf.isDead)
				{
					destroy(tf);
				}
				else
				{
					firstTarget = tf;
					break;
				}
			}
		}
		if (firstTarget != null)
		{
			string leftName = null;
			string rightName = null;
			string leftId = null;
			string rightId = null;
			int leftPrefix = 0;
			int rightPrefix = 0;
			// A right-side source goes into the right name slot with firstTarget in the left; a
			// left-side source is the reverse.
			if (sourceRole.logicRole.isRight) {
				rightName = sourceRole.logicRole.sbd.name;
				rightId = sourceRole.logicRole.sbd.showId;
				rightPrefix = sourceRole.logicRole.sbd.id;
				leftName = firstTarget.logicRole.sbd.name;
				leftId = firstTarget.logicRole.sbd.showId;
				leftPrefix = firstTarget.logicRole.sbd.id;
			} else {

				rightName = firstTarget.logicRole.sbd.name;
				rightId = firstTarget.logicRole.sbd.showId;
				rightPrefix = firstTarget.logicRole.sbd.id;
				leftName = sourceRole.logicRole.sbd.name;
				leftId = sourceRole.logicRole.sbd.showId;
				leftPrefix = sourceRole.logicRole.sbd.id;
			}
			BattleManager.getSelf().updateUIBattleRoleName (leftName,leftId,rightName,rightId,leftPrefix,rightPrefix);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Starts the command; a dead source or no living target ends it through doOver(0) without any
	/// animation.
	/// </summary>
	public override void exec()
	{
		if (sourceRole.isDead) {
			destroy(sourceRole);
			doOver(0);
			return;
		}
		if (ShowFirstTarget()) {
			stepOne();
		} else {
			doOver(0);
		}
	}

	/// <summary>
	/// Picks the start or hit sound list, splits it on ';' and indexes it by the source's sex
	/// value; "-1" means silence, any other entry plays with the "fight/" prefix. Example: "a;b"
	/// with sex 1 plays fight/b. The list needs an entry for every sex value in use.
	/// </summary>
	private void playTheSkillAudio(bool IsFaQi)
	{
		if (sourceRole != null)
		{
			string[] aufilnNum = IsFaQi ? teXiaoConfig.faQiYinXiao.Split(';') : teXiaoConfig.ShouJiYinXiao.Split(';');
			string effectiveAudioName = aufilnNum[(int)sourceRole.logicRole.sbd.sex];
			if (effectiveAudioName != "-1")
				MusicManger.getSelf().playAudio("fight/" + effectiveAudioName);
		}
	}
	/// <summary>
	/// Counting lock. Example: three locks on stepOne leave a list of three; the first two unlocks
	/// shrink it and the third removes the key, at which point the stage's completion check starts
	/// the next stage. Unlocking with no lock throws, so each lock needs exactly one matching
	/// unlock.
	/// </summary>
	private void markTheBlock(string name, bool isLock)
	{

		if (isLock)
		{
			if (!stepBlock.ContainsKey(name))
			{
				stepBlock.Add(name, new List<bool>());
				stepBlock[name].Add(false);
			}
			else
			{
				stepBlock[name].Add(false);
			}
		}
		else
		{
			if (!stepBlock.ContainsKey(name) || stepBlock[name].Count == 0)
				throw new Exception("没有锁要你解锁>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>" + name);
			stepBlock[name].RemoveAt(0);
			if (stepBlock[name].Count == 0)
				stepBlock.Remove(name);
		}
	}
	void stepOne()
	{
		// Per-stage hide flag; checkCounter later reads whatever the last stage stored here.
		isAttackHide = CurrentSkill.isQishouActionHide;
		isTargetRight = firstTarget.logicRole.isRight;
		// The local shadows the field: the unshifted position goes into the field, then the copy
		// with z reduced by 100 is applied to the role.
		Vector3 backUpPosition = sourceRole.battleRole.transform.localPosition;
		this.backUpPosition = backUpPosition;
		backUpPosition.z -= 100;
		sourceRole.battleRole.transform.localPosition = backUpPosition;
		if (isAttackHide) {
			UIPanel panel = sourceRole.battleRole.GetComponent<UIPanel>();
			panel.alpha = 0;
		}
		Action executeSkill = () => {
			MyUpdateManager.OnUpdate  selfUpdate = null;
			Action afterStartDieJumpAction = null;
			Action afterDingDianAction = null;
			Action afterBackToGroudAction = null;

			// Called after every release; starts stepTwo only once no stepOne lock is left.
			Action checkTheEnd = () => {
				if (!stepBlock.ContainsKey(stepOne_string))
					stepTwo();
			};
			// The three release paths match the three locks taken below: the start effect ends
			// (action), the big UI effect ends (handle), and the source's start action ends
			// (qishouAtionCallBack).
			Action<IAnimation> action = (IAnimation animation) => {
				markTheBlock(stepOne_string, false);
				animation.end();
				checkTheEnd();
			};

			RefUIEffectCompleteDelegate handle = () => {
				markTheBlock(stepOne_string, false);
				checkTheEnd();
			};
			// Unsubscribes itself before releasing, so a later play of the same role does not
			// release the lock again.
			qishouAtionCallBack = (object @object, System.EventArgs avg) => {
				sourceRole.logicRole.PlayCompleteEvent -= qishouAtionCallBack;
				markTheBlock(stepOne_string, false);
				checkTheEnd();
			};

			//播放源角色的攻击动作
			Vector3 v = sourceRole.battleRole.transform.localPosition;
			Vector2 CurrentSourcePostion = new Vector2(v.x, v.y);
			// The configured id is kept for the "-1" test and the frame count, while
			// this.startEffect may be swapped for the effect actually shown.
			string startAfterEffectiveId = this.startEffect;
			//在这里控制小乔的火球术，当他释放火球术的时候需要用到不同的法器特效
			bool isDiZiShow = false;
			// If the source's id appears in teXiaoConfig.jueseId, diziTexiao replaces the normal
			// start effect.
			foreach (int id in teXiaoConfig.jueseId) {
				if (id  == sourceRole.logicRole.sbd.id) {
					isDiZiShow =true;
					break;
				}
			}
			this.startEffect = isDiZiShow ? teXiaoConfig.diziTexiao : teXiaoConfig.faQiTeXiaoID;
			// In a virtual battle that effect name together with skill 330012 is swapped for a _3D
			// name, which showEffect plays as a PatAnimation.
			if (BattleManager.getSelf().isVirtualBattle && this.startEffect =="picture_7_leiqie_xin_faqi") {
				if (skillId ==330012) {
					this.startEffect = "sidaimu_eff_3D";
				}
			}
			switch (actionPositonType) {
			case 0:
				// No start effect: play the start sound and go on without any lock.
				if (startAfterEffectiveId == "-1") {
					playTheSkillAudio(true);
					stepTwo();
				} else {

					if (effectiveType != -1) {
						// The frame count is the second '_' separated part of the effect id, so
						// that part must be an integer or Convert.ToInt32 throws. Example: an id
						// "fx_12_a" gives 12 frames.
						string[] Aauflinkn = startAfterEffectiveId.Split('_');
						int totalFrams = Convert.ToInt32(Aauflinkn[1]);
						int buffZhenPin = Mathf.FloorToInt(this.startZhenPin * SpriteEffectAnimation.DEFAULT_SPEED);
						float timeToRun = (float)totalFrams / buffZhenPin;
						switch (effectiveType) {
						case 0: //攻击 别人

							// All three locks are taken before any of the three animations starts,
							// so the count is complete before any completion can release it.
							afterStartDieJumpAction = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								playTheSkillAudio(true);

								BattleManager.getSelf().showBigUiEffect(handle, skillName, sourceRole.logicRole.sbd.showId, sourceRole.logicRole.isRight);
								sourceRole.logicRole.PlayCompleteEvent += qishouAtionCallBack;
								sourceRole.logicRole.play(qishouAction);
								showEffect(sourceRole.battleRole.gameObject,
											   false,
											   CurrentSourcePostion,
											   new Vector2(firstTarget.battleRole.gameObject.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y),
											   this.startEffect,
											   this.startZhenPin,
										       totalFrams,
											   action,
											   null);
							};
							afterDingDianAction = null;
							afterBackToGroudAction = null;
							break;
						case 1:
							//攻击队伍 技能特效前 
							afterStartDieJumpAction = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								playTheSkillAudio(true);


	
								BattleManager.getSelf().showBigUiEffect(handle, skillName, sourceRole.logicRole.sbd.showId, sourceRole.logicRole.isRight);
								sourceRole.logicRole.PlayCompleteEvent += qishouAtionCallBack;
								sourceRole.logicRole.play(qishouAction);
								showEffect(sourceRole.battleRole.gameObject,
											   false,
											   CurrentSourcePostion,
											   new Vector2(firstTarget.battleRole.gameObject.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y),
											   this.startEffect,
											   this.startZhenPin,
										       totalFrams,
											   action,
											   null);
							};
							afterDingDianAction = null;
							afterBackToGroudAction = null;
							break;
						// Same as case 0 except the start effect begins at
						// BattleManager.startskillPoint.
						case 2:
							//2:全体动作 技能特效前 显示特效
							afterStartDieJumpAction = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								playTheSkillAudio(true);
								BattleManager.getSelf().showBigUiEffect(handle, skillName, sourceRole.logicRole.sbd.showId, sourceRole.logicRole.isRight);
								sourceRole.logicRole.PlayCompleteEvent += qishouAtionCallBack;
								sourceRole.logicRole.play(qishouAction);



								//多人必杀技要获取屏幕中心

								showEffect(sourceRole.battleRole.gameObject,
											   false,
											   BattleManager.startskillPoint,
											   new Vector2(firstTarget.battleRole.gameObject.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y),
											   this.startEffect,
											   this.startZhenPin,
										       totalFrams,
											   action,
											   null);
							};
							afterDingDianAction = null;
							afterBackToGroudAction = null;
							break;
						// effectiveType 3 and other values leave afterStartDieJumpAction null, so
						// doAction has nothing to run and stepTwo is not started from here.
						case 3:
							break;
						default:
							break;
						}

						// actionType 4 runs afterStartDieJumpAction before doAction returns; from
						// and to are the same point.
						doAction(sourceRole.battleRole.gameObject,
						         CurrentSourcePostion,
						         CurrentSourcePostion,
						         timeToRun,
						         4,
						         isAttackHide,
						         false,
							afterStartDieJumpAction,
							afterDingDianAction,
							afterBackToGroudAction,
							ref selfUpdate
							);
					} else {
						stepTwo();
					}
				}
				break;

			case 1:
				break;
			// Dash path: the same start sequence as case 0, but through doAction type 2 with from
			// equal to to, so it runs on the first update tick and removes its own update through
			// selfUpdate.
			case 2: 
                if (startAfterEffectiveId == "-1") {
					playTheSkillAudio(true);
					stepTwo();
				} else {

					if (effectiveType != -1) {
						string[] Aauflinkn = startAfterEffectiveId.Split('_');
						int totalFrams = Convert.ToInt32(Aauflinkn[1]);
						int buffZhenPin = Mathf.FloorToInt(this.startZhenPin * SpriteEffectAnimation.DEFAULT_SPEED);
						float timeToRun = (float)totalFrams / buffZhenPin;
						switch (effectiveType) {
						case 0:
							//攻击 别人
							afterStartDieJumpAction = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								playTheSkillAudio(true);
								BattleManager.getSelf().showBigUiEffect(handle, skillName, sourceRole.logicRole.sbd.showId, sourceRole.logicRole.isRight);
								sourceRole.logicRole.PlayCompleteEvent += qishouAtionCallBack;
								sourceRole.logicRole.play(qishouAction);
								showEffect(sourceRole.battleRole.gameObject,
											   false,
											   CurrentSourcePostion,
											   new Vector2(firstTarget.battleRole.gameObject.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y), 
											   this.startEffect,
											   this.startZhenPin,
										       totalFrams,
											   action,
											   null);
							};
							afterDingDianAction = null;
							afterBackToGroudAction = null;
							break;
						case 1:
							//攻击队伍 技能特效前 
							afterStartDieJumpAction = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								playTheSkillAudio(true);
								BattleManager.getSelf().showBigUiEffect(handle, skillName, sourceRole.logicRole.sbd.showId, sourceRole.logicRole.isRight);
								sourceRole.logicRole.PlayCompleteEvent += qishouAtionCallBack;
								sourceRole.logicRole.play(qishouAction);
								showEffect(sourceRole.battleRole.gameObject,
											   false,
											   CurrentSourcePostion,
											   new Vector2(firstTarget.battleRole.gameObject.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y), 
											   this.startEffect,
											   this.startZhenPin,
										       totalFrams,
											   action,
											   null);
							};
							afterDingDianAction = null;
							afterBackToGroudAction = null;
							break;
						case 2:
							//2:全体动作 技能特效前 显示特效
							afterStartDieJumpAction = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								markTheBlock(stepOne_string, true);
								playTheSkillAudio(true);
								BattleManager.getSelf().showBigUiEffect(handle, skillName, sourceRole.logicRole.sbd.showId, sourceRole.logicRole.isRight);
								sourceRole.logicRole.PlayCompleteEvent += qishouAtionCallBack;
								sourceRole.logicRole.play(qishouAction);
								showEffect(sourceRole.battleRole.gameObject,
											   false,
											   BattleManager.startskillPoint,
											   new Vector2(firstTarget.battleRole.gameObject.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y),
											   this.startEffect,
											   this.startZhenPin,
										       totalFrams,
											   action,
											   null);
							};
							afterDingDianAction = null;
							afterBackToGroudAction = null;
							break;
						case 3:
							break;
						default:
							break;
						}
						doAction(sourceRole.battleRole.gameObject,
						         CurrentSourcePostion, 
						         CurrentSourcePostion, 
						         timeToRun,
						         2,
						         isAttackHide,
						         false,
							afterStartDieJumpAction,
							afterDingDianAction,
							afterBackToGroudAction,
							ref selfUpdate
							);
					} else {
						stepTwo();
					}
				}
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			default:
				break;
			}
		};
		// When IsWuXu is set, executeSkill runs as the callback of the head text instead of at
		// once.
		if (this.IsWuXu) {
			Debug.LogError("》》》》》》》》》》》》》》》》》》》  command  显示 无序《《《《《《《《《《《《《《《《《《《《《《《《《");
			BattleManager.getSelf().showHeadTxt(sourceRole.logicRole.isRight, sourceRole.battleRole, "无序", 0, executeSkill);
		} else {
			executeSkill();
		}
        
	}
	/// <summary>
	/// Second stage: flying effects from the source toward targets, or for position type 2 the
	/// source's dash to the first target. stepThree starts when the last flying effect's tween
	/// ends, or, for a dash without a flying effect, when the role passes the stop point.
	/// </summary>
	private void stepTwo()
	{
		isAttackHide = CurrentSkill.isFeixingActionHide;
		MyUpdateManager.OnUpdate  selfupdate = null;
		Action fromSourceBeginToTarget = null;
		Action fromSourceToAllTarget = null;
		Action feiXingEnd = null;
		//检查下一帧能否动作
		Action<SpriteEffectAnimation> action = (SpriteEffectAnimation animation) => {
			markTheBlock(stepTwo_string, false);
			animation.end();
			if (!stepBlock.ContainsKey(stepTwo_string))
				stepThree();
		};

		Vector3 v = sourceRole.battleRole.transform.localPosition;
		Vector2 CurrentSourcePostion = new Vector2(v.x, v.y);
		switch (actionPositonType)
		{
			case 0:
				if (feixingEffect == "-1")
				{
					stepThree();
				}
				else
				{
					// effectiveType -1 skips the flying effects and goes straight on.
					if (effectiveType !=-1) {
						string[] Aauflinkn = feixingEffect.Split('_');
						int totalFrams = Convert.ToInt32(Aauflinkn[1]);
						int buffZhenPin = Mathf.FloorToInt(this.feiXingZhenPin * SpriteEffectAnimation.DEFAULT_SPEED);
						float timeToRun = (float)totalFrams / buffZhenPin;
						switch (effectiveType){
						case 0:
							// One lock and one effect per living target; every lock is taken
							// before the spawn loop so the count is full before any tween can end.
							fromSourceBeginToTarget = () => {
								MyUpdateManager.RemoveUpdate(selfupdate);
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									markTheBlock(stepTwo_string, true);
								}
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									// SetPosition may replace the target's position according to
									// touchEffect.
									Vector2 TargetPosition = SetPosition(postionsLives[i].battleRole.gameObject.transform.localPosition);
									showEffect(sourceRole.battleRole.gameObject,
										true,
										CurrentSourcePostion,
										TargetPosition,
										feixingEffect,
										feiXingZhenPin,
										totalFrams,
										null,
										action);
								}

							};
							fromSourceToAllTarget =null;
							feiXingEnd = null;
							break;
						case 1:
							// A single flying effect from the source to firstTarget, with one
							// lock.
							fromSourceBeginToTarget = () => {
								MyUpdateManager.RemoveUpdate(selfupdate);
								markTheBlock(stepTwo_string, true);
								//播放来目标身上的特效
								Vector2 TargetPosition = SetPosition(firstTarget.battleRole.gameObject.transform.localPosition);
								showEffect(sourceRole.battleRole.gameObject,
										true,
										CurrentSourcePostion,
										 TargetPosition,
										feixingEffect,
										feiXingZhenPin,
										totalFrams,
										null,
										action);
							};
							fromSourceToAllTarget = null;
							feiXingEnd = null;
							break;
						case 2:
							// One effect per living target as in case 0, but all start at
							// BattleManager.startskillPoint and aim at firstTarget's position
							// through SetPosition.
							fromSourceBeginToTarget = () => {
								MyUpdateManager.RemoveUpdate(selfupdate);
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									markTheBlock(stepTwo_string, true);
								}
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									Vector2 TargetPosition = SetPosition(firstTarget.battleRole.gameObject.transform.localPosition);
									showEffect(sourceRole.battleRole.gameObject,
										true,
										BattleManager.startskillPoint,
										TargetPosition,
										feixingEffect,
										feiXingZhenPin,
										totalFrams,
										null,
										action);
								}

							};
							fromSourceToAllTarget = null;
							feiXingEnd = null;
							break;
						case 3:
							break;
						}
						// actionType 4 spawns the effects before doAction returns.
						doAction(sourceRole.battleRole.gameObject,
						         CurrentSourcePostion,
						         CurrentSourcePostion,
						         timeToRun,
						         4,
						         isAttackHide,
						         false,
						fromSourceBeginToTarget,
						fromSourceToAllTarget,
						feiXingEnd,
						ref selfupdate
						         );
					}else {
						stepThree();
					}

				}

				break;

			case 1:
				break;
			case 2: 
				// No flying effect: the source itself moves in a straight line to a point beside
				// the target, and stepThree starts when its x passes that point.
				if (feixingEffect == "-1")
				{
					feiXingEnd = () => {
						MyUpdateManager.RemoveUpdate(selfupdate);
						stepThree();
					};

					Vector2 tarPostion = Vector2.zero;
					// The stop point is 47 / GUI scale to the left of a right-side target or to
					// the right of a left-side one. Example: with GUIManage scale 0.5 the role
					// stops 94 units from the target.
					if (firstTarget.logicRole.isRight) {
						tarPostion = new Vector2(firstTarget.battleRole.transform.localPosition.x - 47 / GUIManage.Instance.transform.localScale.x, 
						                        firstTarget.battleRole.transform.localPosition.y);
					} else {
						tarPostion = new Vector2(firstTarget.battleRole.transform.localPosition.x + 47 / GUIManage.Instance.transform.localScale.x, 
						                         firstTarget.battleRole.transform.localPosition.y);
					}
					// ATTACK_LASTTIME (0.2 s) sets the dash duration, and visibility is not
					// changed here.
					doAction(sourceRole.battleRole.gameObject, 
					         CurrentSourcePostion, 
					         tarPostion, 
					         ATTACK_LASTTIME, 
					         2, 
					         false, 
					         false, 
					         fromSourceBeginToTarget, 
					         fromSourceToAllTarget, 
					         feiXingEnd, 
					         ref selfupdate);
				}
				else
				{
					if (effectiveType !=-1) {
						// With a flying effect the effects and the dash run together:
						// fromSourceBeginToTarget fires on the first tick to spawn the effects,
						// feiXingEnd only stops the movement on arrival, and stepThree waits for
						// the effect locks.
						string[] Aauflinkn = feixingEffect.Split('_');
						int totalFrams = Convert.ToInt32(Aauflinkn[1]);
						int buffZhenPin = Mathf.FloorToInt(this.feiXingZhenPin * SpriteEffectAnimation.DEFAULT_SPEED);
						float timeToRun = (float)totalFrams / buffZhenPin;

						switch (effectiveType){
						case 0:
							fromSourceBeginToTarget =() => {
								// Lock and spawn alternate in one loop here, unlike position type
								// 0.
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									markTheBlock(stepTwo_string, true);
									showEffect(sourceRole.battleRole.gameObject,
										true,
										CurrentSourcePostion,
										new Vector2(postionsLives[i].battleRole.gameObject.transform.localPosition.x, postionsLives[i].battleRole.gameObject.transform.localPosition.y),
										feixingEffect,
										feiXingZhenPin,
										totalFrams,
										null,
										action);
								}
							};
							fromSourceToAllTarget =null;
							feiXingEnd = () => {
								MyUpdateManager.RemoveUpdate(selfupdate);
							};
							break;
						case 1:
							fromSourceBeginToTarget = () => {
								markTheBlock(stepTwo_string, true);
								showEffect(sourceRole.battleRole.gameObject,
									true,
									CurrentSourcePostion,
									new Vector2(firstTarget.battleRole.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y),
									feixingEffect,
									feiXingZhenPin,
									totalFrams,
									null,
									action);

							};
							fromSourceToAllTarget = null;

							feiXingEnd = () => {
								MyUpdateManager.RemoveUpdate(selfupdate);
							};
							break;
						case 2:
							fromSourceBeginToTarget = () => {
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									markTheBlock(stepTwo_string, true);
									showEffect(sourceRole.battleRole.gameObject,
										true,
										BattleManager.startskillPoint,
										new Vector2(postionsLives[i].battleRole.gameObject.transform.localPosition.x, postionsLives[i].battleRole.gameObject.transform.localPosition.y),
										feixingEffect,
										feiXingZhenPin,
										totalFrams,
										null,
										action);
								}
							};
							fromSourceToAllTarget = null;
							feiXingEnd = () => {
								MyUpdateManager.RemoveUpdate(selfupdate);
							};
							break;
						case 3:
							break;
						default:
							break;
						}

						Vector2 tarPostion = Vector2.zero;
						if (firstTarget.logicRole.isRight) {
							tarPostion = new Vector2(firstTarget.battleRole.transform.localPosition.x - 47 / GUIManage.Instance.transform.localScale.x, 
							                         firstTarget.battleRole.transform.localPosition.y);
						} else {
							tarPostion = new Vector2(firstTarget.battleRole.transform.localPosition.x + 47 / GUIManage.Instance.transform.localScale.x, 
							                         firstTarget.battleRole.transform.localPosition.y);
						}
						// doAction type 2 with the effect's timeToRun, so the dash lasts as long
						// as the flying animation.
						doAction(sourceRole.battleRole.gameObject, 
						         CurrentSourcePostion,
						         tarPostion,
						         timeToRun, 
						         2, 
						         isAttackHide, 
						         false,
								fromSourceBeginToTarget, 
								fromSourceToAllTarget, 
								feiXingEnd,
								ref selfupdate);
					}else {
						stepThree();
					}

				}

				break;
			case 3:
				break;
			case 4:
				break;           
			case 5:
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Flying-effect destination chosen by touchEffect: "1" and any unknown value give the passed
	/// position; "2" keeps the source's height and puts x at Screen.width for a right-side first
	/// target or -Screen.width otherwise.
	/// </summary>
	private Vector2 SetPosition(Vector3 postionsLives)
	{
		switch (touchEffect)
		{
			case "1":
				return new Vector2(postionsLives.x, postionsLives.y);
			case "2":
				{
					Vector3 p = sourceRole.battleRole.transform.localPosition;
					if (firstTarget.logicRole.isRight)
					{
						p.x = Screen.width;
					}
					else
					{
						p.x = -Screen.width;
					}
					return new Vector2(p.x, p.y);
				}
			default:
				return new Vector2(postionsLives.x, postionsLives.y);
		}
	}
	/// <summary>
	/// Third stage: hit effects on the targets, optional shake and target reactions; position type
	/// 0 then goes to stepfour, position type 2 first tweens the source back to backUpPosition.
	/// </summary>
	private void stepThree()
	{
		isAttackHide = CurrentSkill.isHitActionHide;
		MyUpdateManager.OnUpdate  selfUpdate = null;
		Action hittargetBeginAffect = null;
		Action hittargetEveryAffect = null;
		Action hitEnd = null;
		//检查下一帧能否动作 最后一帧跳转下一步的方法
		Action checkForNextStep = () => {
			if (!stepBlock.ContainsKey(stepThree_string))
				stepfour();
		};
		Action<IAnimation> action = (IAnimation animation) => {
			markTheBlock(stepThree_string, false);
			animation.end();
			checkForNextStep();
		};
		// Release used when the shake ends: frees the shake lock and only then plays the target
		// reactions.
		Action unLockForShake = () => {
			markTheBlock(stepThree_string, false);
			ShowshoujiDongZuo();
			checkForNextStep();
		};

		// The source point for hit-effect angles is backUpPosition, the place saved in stepOne,
		// not where the role currently is.
		Vector2 CurrentSourcePostion = new Vector2(backUpPosition.x, backUpPosition.y);

		switch (actionPositonType)
		{
			case 0:
				hitAtionCallBack = (object @object, EventArgs arv) => {
					markTheBlock(stepThree_string, false);
					sourceRole.logicRole.PlayCompleteEvent -= hitAtionCallBack;
					checkForNextStep();
				};
				// No hit effect: hit sound only, then straight on.
				if (hitEffect == "-1")
				{
					playTheSkillAudio(false);
					checkForNextStep();
				}
				else
				{
					
					if (effectiveType !=-1) {
						string[] Aauflinkn = hitEffect.Split('_');
						int totalFrams = Convert.ToInt32(Aauflinkn[1]);
						int buffZhenPin = Mathf.FloorToInt(this.hitZhenPin * SpriteEffectAnimation.DEFAULT_SPEED);
						float timeToRun = (float)totalFrams / buffZhenPin;

						switch (effectiveType){
						case 0:
							// Locks: one for the shake if needShake, plus one per living target's
							// hit effect. Example: needShake with 3 living targets takes 4 locks,
							// released by unLockForShake and three effect ends.
							hittargetBeginAffect = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								if (needShake) {
									markTheBlock(stepThree_string, true);
								}
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									markTheBlock(stepThree_string, true);

								}
								playTheSkillAudio(false);
								// With shake the reactions wait for the shake to finish; without
								// it they play right away.
								if (needShake) {
									BattleManager.getSelf().shakeLiveTheBattleRole(unLockForShake);
								}
								else { 
									ShowshoujiDongZuo();
								}
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									showEffect(postionsLives[i].battleRole.gameObject,
										false,
										CurrentSourcePostion,
										new Vector2(postionsLives[i].battleRole.gameObject.transform.localPosition.x, postionsLives[i].battleRole.gameObject.transform.localPosition.y),
										hitEffect,
										hitZhenPin,
										totalFrams,
										action,
										null);
								}
							};
							hittargetEveryAffect =null;
							hitEnd =null;
							break;
						// Same as case 0 but with one hit effect on firstTarget, so one lock plus
						// the optional shake lock.
						case 1:
							hittargetBeginAffect = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								if (needShake) {
									markTheBlock(stepThree_string, true);
								}
								markTheBlock(stepThree_string, true);

								playTheSkillAudio(false);
								if (needShake) {
									BattleManager.getSelf().shakeLiveTheBattleRole(unLockForShake);
								}
								else { 
									ShowshoujiDongZuo();
								}
								showEffect(firstTarget.battleRole.gameObject,
										false,
										CurrentSourcePostion,
										new Vector2(firstTarget.battleRole.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y),
										hitEffect,
										hitZhenPin,
										totalFrams,
										action,
										null);

							};
							hittargetEveryAffect = null;
							hitEnd =null;
							break;
						// Effects sit on each living target, since stationary effects use the
						// parent's position; firstTarget's position here only sets the flip.
						case 2:
							hittargetBeginAffect = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								if (needShake) {
									markTheBlock(stepThree_string, true);
								}
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									markTheBlock(stepThree_string, true);
								}
								playTheSkillAudio(false);
								if (needShake) {
									BattleManager.getSelf().shakeLiveTheBattleRole(unLockForShake);
								}
								else { 
									ShowshoujiDongZuo();
								}
								game.log.Log.LogError("》》》》》》》》》》》》》》》》》移除 updatemanager《《《《《《《《《《《《《《《《《");
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									showEffect(postionsLives[i].battleRole.gameObject,
										false,
										CurrentSourcePostion,
										new Vector2(firstTarget.battleRole.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y),
										hitEffect,
										hitZhenPin,
										totalFrams,
										action,
										null);
								}
							};
							hittargetEveryAffect = null;
							hitEnd =null;
							break;
						case 3:
							break;
						default:
							break;
						}

						doAction(sourceRole.battleRole.gameObject,
						         CurrentSourcePostion,
						         CurrentSourcePostion,
						         timeToRun,
						         4,
						         isAttackHide,
						         false,
						hittargetBeginAffect,
						hittargetEveryAffect,
						hitEnd,
						ref selfUpdate );

					}else {
						stepfour();
					}

				}

				break;
			case 1:
				break;
			case 2:
				// Called after each canRoleGoBack release but acts only when none is left: shows
				// the role again, tweens it back to backUpPosition over ATTACK_LASTTIME, sets
				// rotation and scale back exactly and starts stepfour.
				Action goBack = () => {
					if (!stepBlock.ContainsKey(canRoleGoBack)) {
						sourceRole.battleRole.gameObject.GetComponent<UIPanel>().alpha = 1;

						TweenPosition positiontwn = TweenPosition.Begin(sourceRole.battleRole.gameObject,
						                                                ATTACK_LASTTIME, 
						                                                backUpPosition);
						positiontwn.onFinished = delegate(UITweener tw) {
							sourceRole.battleRole.transform.localPosition = backUpPosition;
							sourceRole.battleRole.transform.localRotation = backUpRotion;
							sourceRole.battleRole.transform.localScale = backUpScale;
							stepfour();
						};
					}
				};
				// Release for the source's hit action ending; unsubscribes itself so it fires
				// once.
				hitAtionCallBack = (object @object, System.EventArgs avg) => {
					markTheBlock(CommanComand.canRoleGoBack, false);
					sourceRole.logicRole.PlayCompleteEvent -= hitAtionCallBack;
					goBack();
				};
				if (hitEffect == "-1")
				{
					// No hit effect: one lock for the source's hit action; the direct goBack call
					// below returns without acting because that lock is still held.
					hittargetBeginAffect = () => {
						MyUpdateManager.RemoveUpdate(selfUpdate);
						markTheBlock(canRoleGoBack, true);

						playTheSkillAudio(false);
						sourceRole.logicRole.PlayCompleteEvent += hitAtionCallBack;
						sourceRole.logicRole.play(hitAction);
						goBack();

					};
					// actionType 4 runs hittargetBeginAffect at once; the 0.5 time and the target
					// point are not used by that type.
					doAction(sourceRole.battleRole.gameObject,
					         CurrentSourcePostion,
					         new Vector2(firstTarget.battleRole.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y),
					         0.5f,
					         4,
					         isAttackHide,
					         false,
					hittargetBeginAffect,
					hittargetEveryAffect,
					hitEnd,
					ref selfUpdate );
				}
				else
				{
					if (effectiveType !=-1) {
						string[] Aauflinkn = hitEffect.Split('_');
						int totalFrams = Convert.ToInt32(Aauflinkn[1]);
						int buffZhenPin = Mathf.FloorToInt(this.hitZhenPin * SpriteEffectAnimation.DEFAULT_SPEED);
						float timeToRun = (float)totalFrams / buffZhenPin;

						switch (effectiveType){
						case 0:
							// Locks: the shake if needShake, one per living target's effect, and
							// one for the source's hit action. Example: no shake and 2 targets
							// gives 3, released by two backAction calls and hitAtionCallBack.
							hittargetBeginAffect = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								if (needShake) {
									markTheBlock(canRoleGoBack, true);
								}
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									markTheBlock(canRoleGoBack, true);
								}
								markTheBlock(canRoleGoBack, true);
								playTheSkillAudio(false);
								sourceRole.logicRole.PlayCompleteEvent += hitAtionCallBack;
								sourceRole.logicRole.play(hitAction);
								if (needShake) {
									// The shake callback frees its lock, plays the reactions and
									// tries goBack.
									BattleManager.getSelf().shakeLiveTheBattleRole(() => {
										markTheBlock(canRoleGoBack, false);
										ShowshoujiDongZuo();
										goBack();
									});
								} else {
									ShowshoujiDongZuo();
								}
								Action<IAnimation> backAction = (IAnimation animation) => {
									animation.end();
									markTheBlock(canRoleGoBack, false);
									goBack();
								};
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									showEffect(postionsLives[i].battleRole.gameObject,
										false,
										CurrentSourcePostion,
										new Vector2(postionsLives[i].battleRole.gameObject.transform.localPosition.x, postionsLives[i].battleRole.gameObject.transform.localPosition.y),
										hitEffect,
										hitZhenPin,
										totalFrams,
										backAction,
										null);
								}

							};
							hittargetEveryAffect = null;
							hitEnd =null;
							break;
						case 1:
							hittargetBeginAffect = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								if (needShake) {
									markTheBlock(canRoleGoBack, true);
								}
								// Two locks besides the shake: the single effect on firstTarget
								// and the source's hit action.
								markTheBlock(canRoleGoBack, true);
								markTheBlock(canRoleGoBack, true);
								playTheSkillAudio(false);
								sourceRole.logicRole.PlayCompleteEvent += hitAtionCallBack;
								sourceRole.logicRole.play(hitAction);
								
								if (needShake) {
									BattleManager.getSelf().shakeLiveTheBattleRole(() => {
										markTheBlock(canRoleGoBack, false);
										ShowshoujiDongZuo();
										goBack();
									});
								} else {
									ShowshoujiDongZuo();
								}
								Action<IAnimation> backAction = (IAnimation animation) => {
									animation.end();
									markTheBlock(canRoleGoBack, false);
									goBack();
								};
								showEffect(firstTarget.battleRole.gameObject,
										false,
										CurrentSourcePostion,
										new Vector2(firstTarget.battleRole.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y),
										hitEffect,
										hitZhenPin,
										totalFrams,
										backAction,
										null);
							};
							hittargetEveryAffect = null;
							hitEnd =null;
							break;
						case 2:
							// Same lock plan as case 0: optional shake, one per living target and
							// one for the hit action.
							hittargetBeginAffect = () => {
								MyUpdateManager.RemoveUpdate(selfUpdate);
								if (needShake) {
									markTheBlock(canRoleGoBack, true);
								}
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									markTheBlock(canRoleGoBack, true);
								}
								markTheBlock(canRoleGoBack, true);
								playTheSkillAudio(false);
								sourceRole.logicRole.PlayCompleteEvent += hitAtionCallBack;
								sourceRole.logicRole.play(hitAction);
								
								if (needShake) {
									BattleManager.getSelf().shakeLiveTheBattleRole(() => {
										markTheBlock(canRoleGoBack, false);
										ShowshoujiDongZuo();
										goBack();
									});
								} else {
									ShowshoujiDongZuo();
								}
								Action<IAnimation> backAction = (IAnimation animation) => {
									animation.end();
									markTheBlock(canRoleGoBack, false);
									goBack();
								};
								for (int i = 0, count = postionsLives.Count; i < count; i++)
								{
									showEffect(postionsLives[i].battleRole.gameObject,
										false,
										CurrentSourcePostion,
										new Vector2(postionsLives[i].battleRole.gameObject.transform.localPosition.x, postionsLives[i].battleRole.gameObject.transform.localPosition.y),
										hitEffect,
										hitZhenPin,
										totalFrams,
										backAction,
										null);
								}

							};
							hittargetEveryAffect = null;
							hitEnd = null;
							break;
						case 3:
							break;
						default:
							break;
						}
						// actionType 4 runs hittargetBeginAffect before doAction returns.
						doAction(sourceRole.battleRole.gameObject,
						         CurrentSourcePostion,
						         new Vector2(firstTarget.battleRole.transform.localPosition.x, firstTarget.battleRole.transform.localPosition.y),
						         timeToRun,
						         4,
						         isAttackHide,
						         false,
						hittargetBeginAffect,
						hittargetEveryAffect,
						hitEnd,
						ref selfUpdate );
					}else {
						stepfour();
					}

				}
				break;
			case 3:
				break;
			case 4:
				break;
			case 5:
				break;
			default:
				break;
		}

	}
	/// <summary>
	/// Target reaction: each living target's spriteRole child turns by Speed_Y (30) degrees about z
	/// over 0.1 s, and DelegateTweenFinish turns it back; dead targets get the death visuals
	/// instead.
	/// </summary>
	private void ShowshoujiDongZuo()
	{
		for (int i = 0; i < effetives.Count; i++)
		{
			Effetive currentEffetive = (Effetive)effetives[i];
			
			BattleRole br = BattleManager.getSelf().getBattleRole(currentEffetive.targetId);
			if (br.isDead) {
				destroy(br);
				continue;
			}
			if ((currentEffetive.damageType & Effetive.DAMAGE_HUAJIE) == Effetive.DAMAGE_HUAJIE) { 
				Quaternion cRotation = br.battleRole.transform.Find("spriteRole").rotation;
				Quaternion newVal = cRotation * Quaternion.Euler(0f,0f,Speed_Y);
				TweenRotation rotationTn =       TweenRotation.Begin(br.battleRole.transform.Find("spriteRole").gameObject,
				                                                     0.1f,
				                                                     newVal
				                                                     );
				// The BattleRole travels in tween.data so the shared finish handler knows which
				// role to turn back.
				rotationTn.onFinished = DelegateTweenFinish;
				rotationTn.data = br;
			}else {
				Quaternion cRotation = br.battleRole.transform.Find("spriteRole").rotation;
				Quaternion newVal = cRotation * Quaternion.Euler(0,0,Speed_Y);
				TweenRotation rotationTn =       TweenRotation.Begin(br.battleRole.transform.Find("spriteRole").gameObject,
				                                                     0.1f,
				                                                     newVal
				                                                     );
				rotationTn.onFinished = DelegateTweenFinish;
				rotationTn.data = br;
			}
		}
	}
	/// <summary>
	/// Applies results by starting one coroutine per effect through DelayManager, then calls
	/// checkCounter at once without waiting for them. currentEffetive is declared inside the loop,
	/// so each lambda keeps its own effect.
	/// </summary>
	private void stepfour()
	{
		for (int i = 0; i < effetives.Count; i++)
		{
			Effetive currentEffetive = (Effetive)effetives[i];
			DelayManager.instance.StartCortine( () => {
				return calcTargetFightResult(currentEffetive, true);
			});

		}

		checkCounter();
	}
	/// <summary>
	/// Shows one target's outcome: head text for the damage flags, then HP loss and the blood bar.
	/// delay grows by 0.4 s after a flag text so the number appears after it, and prefix is "w",
	/// "y" or "b" for showHeadBlood.
	/// </summary>
	IEnumerator calcTargetFightResult(Effetive e, bool playShouTiEffect) {
		string prefix = "w";
		float delay = 0f;
		BattleRole br = BattleManager.getSelf().getBattleRole(e.targetId);
		if (br.isDead) {
			destroy(br);
			yield break;
		}
		// BAOJI is tested first, so when both bits are set only BAOJI applies.
		if ((e.damageType & Effetive.DAMAGE_BAOJI) == Effetive.DAMAGE_BAOJI) {
			BattleManager.getSelf().showHeadTxt(sourceRole.logicRole.isRight, sourceRole.battleRole, "暴击", delay);
			delay += 0.4f;
			prefix = "y";
		} else if ((e.damageType & Effetive.DAMAGE_HUAJIE) == Effetive.DAMAGE_HUAJIE) {
			MusicManger.getSelf().playAudio("fight/huajie");
			BattleManager.getSelf().showHeadTxt(br.logicRole.isRight, br.battleRole, "化解", delay);
			delay += 0.4f;
			prefix = "b";
		}
        // Lethal when damage reaches current HP. Example: curHP 150, maxHP 200, damage 50 leaves
        // 100 and a bar of 0.5; damage 150 marks the target dead and starts the death visuals
        // before HP is subtracted. Damage of 0 or less changes nothing here.
        if (e.damage > 0)
        {
            bool isDead = e.damage >= br.logicRole.sbd.curHP;
            br.isDead = isDead;
            if (isDead) {
                destroy(br);
                BattleManager.getSelf().updateUIChuzhan(); //更新死亡人的头像 头像在可出战里面进行判断的
            }
            int loseHp = e.damage;
            br.logicRole.sbd.curHP -= System.Convert.ToInt32(loseHp);
            // maxHP is converted to float so the ratio is not an integer division.
            br.logicRole.blood.sliderValue = br.logicRole.sbd.curHP / System.Convert.ToSingle(br.logicRole.sbd.maxHP);
            BattleManager.getSelf().showHeadBlood(br.logicRole.isRight, br.battleRole, loseHp, prefix, delay);
        }
		yield return null;
	}
	//显示反击  检查角逐  
	void checkCounter(){
		if (isAttackHide) {
			UIPanel panel = sourceRole.battleRole.GetComponent<UIPanel>();
			panel.alpha = 1;
		}
		for (int i = 0; i < effetives.Count; i++) {
			Effetive currentEffetive = (Effetive)effetives[i];
			
			BattleRole br = BattleManager.getSelf().getBattleRole(currentEffetive.targetId);
			if (br.isDead) {
				destroy(br);
				continue;
			}
			if (currentEffetive.counterType != 0) {
		
				// The counter is an AttackCommand from the target back at sourceId, using
				// counterType as damage type and counter as damage, inserted into BattleManager's
				// command list.
				ArrayList counterEffects = new ArrayList();
				Effetive counterEffect = new Effetive();
				counterEffect.targetId = sourceId;
				counterEffect.damageType = currentEffetive.counterType;
				counterEffect.damage = currentEffetive.counter;
				counterEffects.Add(counterEffect);

				BattleRole brole = BattleManager.getSelf().getBattleRole(currentEffetive.targetId);
				string attackName = "effect_can";
				// The basic attack name comes from the DiZi table for 5-digit ids and from the
				// GuaiWu table otherwise. Example: id 10001 uses DiZiCofigData, id 301 uses
				// GuaiWuConfigData; the id must exist in the chosen table.
				if (brole.logicRole.sbd.id.ToString().Length == 5) {
					attackName = DiZiCofigData.getSelf().dataDic[brole.logicRole.sbd.id].putonggongji.TrimEnd();
				} else {
					attackName = GuaiWuConfigData.getSelf().getGuaiWuData((int)brole.logicRole.sbd.id).puTongGongJi.TrimEnd();
				}
				
				
				AttackCommand command = new AttackCommand("situ里面的反击", BattleManager.getSelf().createCommandCompleteHandle(), currentEffetive.targetId, counterEffects, string.Empty, attackName, this.turnNum, Role.ACTION_ATK, false, 0,false);

				BattleManager.getSelf().insertBattleCommand(command);
				BattleManager.getSelf().showHeadTxt(br.logicRole.isRight, br.battleRole, "反击", 0.8f);
			}
		}
		doOver(0.3f);
	}
	/// <summary>
	/// Death visuals, applied once per role: an inactive Xuetiao child means they already ran, so
	/// it returns.
	/// </summary>
	void destroy(BattleRole br) {
		if (!br.battleRole.transform.Find("Xuetiao").gameObject.activeSelf) {
			return;
		}
		GameObject spriteRole = br.battleRole.transform.Find("spriteRole").gameObject;
		UISprite sprite = spriteRole.GetComponent<UISprite>();
		// Darkens each colour channel to 0.1 while keeping alpha.
		Color color = sprite.color;
		color.g = 0.1f;
		color.b = 0.1f;
		color.r = 0.1f;
		sprite.color = color;
		GameObject Xuetiao = br.battleRole.transform.Find("Xuetiao").gameObject;
		Xuetiao.SetActive(false);
		GameObject shadow = br.battleRole.transform.Find("shadow").gameObject;
		shadow.SetActive(false);
		// Over 0.3 s the sprite fades out, shrinks to 0.01 wide while stretching 1.9 times tall,
		// and moves to x 0, y 180; the reused vector keeps the scale's z as the target z.
		TweenAlpha.Begin(spriteRole, 0.3f, 0);
		Vector3 inScale =  spriteRole.transform.localScale;
		inScale.x  = 0.01f;
		inScale.y *= 1.9f;
		TweenScale.Begin(spriteRole, 0.3f, inScale);
	
		inScale.x = 0;
		inScale.y = 180;
		TweenPosition.Begin(spriteRole, 0.3f, inScale);
		
	}
	//doOver
	void doOver(float delay = 0) {
        game.log.Log.LogError("结束执行完这条命令<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<");
		if (updateTurn) {
			BattleManager.getSelf().updateUITurn(turnNum);
		}
		sourceRole.logicRole.PlayCompleteEvent -= RolePlayCompleteDelegate;
		//恢复源角色的位置
		sourceRole.battleRole.transform.localPosition = backUpPosition;
		sourceRole.battleRole.transform.localRotation = backUpRotion;
		sourceRole.battleRole.transform.localScale = backUpScale;
		sourceRole.battleRole.gameObject.GetComponent<UIPanel>().alpha = 1;
		sourceRole = null;
		effetives = null;
		if (startEffectAnimations != null) {
			foreach (SpriteEffectAnimation Ani in startEffectAnimations) {
				Ani.end();
			}
			startEffectAnimations = null;
		}
		if (feixingEffectAnimations != null) {
			foreach (SpriteEffectAnimation Ani in feixingEffectAnimations) {
				Ani.end();
				feixingEffectAnimations = null;
			}
		}

		if (hitEffectAnimations != null) {
			foreach (SpriteEffectAnimation Ani in hitEffectAnimations) {
				Ani.end();
				hitEffectAnimations = null;
			}
		}
		RolePlayCompleteDelegate = null;
		// completeHandle receives the delay, 0.3 s from checkCounter and 0 on early exits.
		completeHandle(delay);
		completeHandle = null;
	}
	//tewn完成用的监听事件
	void DelegateTweenFinish(UITweener tween)	{
		BattleRole br = (BattleRole)tween.data;
		Quaternion cRotation = br.battleRole.transform.Find("spriteRole").rotation;
		Quaternion newVal = cRotation * Quaternion.Euler(0f, 0f, -Speed_Y);
		TweenRotation.Begin(br.battleRole.transform.Find("spriteRole").gameObject,
		                    0.1f,
		                    newVal
		                    );
	}
	#endregion

	private string skillName;
	private bool IsWuXu = false;
	private bool needShake;
	private bool isAttackHide = false;
	/// <summary>
	/// Keys into stepBlock: each stage counts its own pending completions, and canRoleGoBack counts
	/// what must finish before the dash return in stepThree.
	/// </summary>
	private const string stepOne_string = "stepOne";
	private const string stepTwo_string = "stepTwo";
	private const string stepThree_string = "stepThree";
	private const string canRoleGoBack = "canRoleGoBack";
	/// <summary>
	/// Kept as fields so each handler can remove itself from PlayCompleteEvent.
	/// </summary>
	private Role.PlayCompleteDelegate qishouAtionCallBack;
	private Role.PlayCompleteDelegate chushouAtionCallBack;
	private Role.PlayCompleteDelegate hitAtionCallBack;
	private string qishouEffect;
	private string touchEffect;
	private bool isStepThree;
	/// <summary>
	/// Effetive entries read by cast; set to null by doOver.
	/// </summary>
	private ArrayList effetives;
	/// <summary>
	/// Set by ShowFirstTarget; stepOne, stepTwo, stepThree and SetPosition read it without a null
	/// check, so they run only after ShowFirstTarget returned true.
	/// </summary>
	private BattleRole firstTarget;
	private int sourceId = 0;
	private bool isStepTwo;
	private bool isTargetRight;
	private BattleRole sourceRole;
	private int turnNum = 0;
	private string qishouAction;
	private string chushouAction;
	private string hitAction;
	private Role.PlayCompleteDelegate RolePlayCompleteDelegate;
	/// <summary>
	/// Per-stage rate factors multiplied with SpriteEffectAnimation.DEFAULT_SPEED.
	/// </summary>
	private float startZhenPin;
	private float feiXingZhenPin;
	private float hitZhenPin;

	/// <summary>
	/// Effect names; "-1" means none, and the part after the first '_' is read as the frame count.
	/// </summary>
	private string startEffect;
	private string feixingEffect;
	private string hitEffect;
	public CommandCompleteDelegate completeHandle;
	private bool isStart =false;
	private List<SpriteEffectAnimation> startEffectAnimations;
	private List<SpriteEffectAnimation> feixingEffectAnimations;
	private List<SpriteEffectAnimation> hitEffectAnimations;
    private int skillId = 0;
    /// <summary>
    /// Duration in seconds of the dash and of the tween back.
    /// </summary>
    private const float ATTACK_LASTTIME = 0.2f;
	JiNengData CurrentSkill;
	TeXiaoConfig teXiaoConfig;

}
