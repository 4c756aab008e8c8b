/*
 * Plays one attack in a battle: the attacker dashes to its first living target, plays its attack
 * action, and shows a dodge, crit or normal hit with damage numbers and sounds for every target
 * entry. exec starts the sequence. The attack action's completion event runs onActionPlayOver,
 * which tweens the attacker back. checkCounter then queues a counter AttackCommand for each living
 * target that has a counter type, and doOver restores the attacker's transform, ends the hit
 * effects and calls completeHandle. If no target is alive or the attacker is dead, exec goes
 * straight to doOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 攻击:主要用来处理攻击
/// </summary>
public class AttackCommand : BaseCommand
{
    /// <summary>
    /// Duration in seconds of both the dash to the target and the return to backPosition.
    /// </summary>
    private const float lastTime = 0.2f;
    private string startEffect;
    private string hitEffect;
    
    private Vector3 backupPositon = Vector3.zero;
    private Quaternion backUpRotation = Quaternion.identity;
    private Vector3 backUpScale = Vector3.one;

    private BattleRole sourceRole;
    /// <summary>
    /// Local position of the attacker before the dash; the return tween and doOver both move it
    /// back here.
    /// </summary>
    private Vector3 backPosition = Vector3.zero;
    private float startTime;
    /// <summary>
    /// Where the attacker stops: the first target's x shifted 45 units toward the attacker's side,
    /// and the target's y.
    /// </summary>
    private float targetX;
    private float targetY;
    private float offX;
    private float offY;
    private float moveX;
	private float moveY;
    private float sX;
    private float sY;

    private bool isBack;
    private float childIndex;
    /// <summary>
    /// Called once by doOver with a delay of 0 to report that this command has finished, then
    /// cleared.
    /// </summary>
    public CommandCompleteDelegate completeHandle;

    private bool isTargetRight;
    private BattleRole firstTarget;
    /// <summary>
    /// Shown through updateUITurn when updateTurn is set, and passed on to any counterattack
    /// commands.
    /// </summary>
    private int turnNum = -1;

    /// <summary>
    /// Effetive entries, one per affected target, carrying the target id, damage type flags, damage
    /// and counter data.
    /// </summary>
    private ArrayList effetives;
    private int sourceId;
    private string attackAction;
    private bool isAttackHide;
    private int skillId;
    /// <summary>
    /// 是否是物伤
    /// </summary>
    private bool IsWuXu = false;

    /// <summary>
    /// Kept so the exact delegate added to the attacker's PlayCompleteEvent can be removed again in
    /// onActionPlayOver.
    /// </summary>
    private Role.PlayCompleteDelegate RolePlayCompleteDelegate;
    /// <summary>
    /// Hit effect animations started during the attack; doOver ends each one.
    /// </summary>
    private ArrayList effect;

    public AttackCommand(string name, CommandCompleteDelegate completeHandle, int sourceId,ArrayList effetives,string startEffect,string hitEffect,int turnNum,string attackAction,bool isAttackHide,int skillId, bool isWuXu)
    {
        this.name = name;
        this.skillId = skillId;
        this.IsWuXu = isWuXu;
        this.attackAction = attackAction;
        this.isAttackHide = isAttackHide;
        this.sourceId = sourceId;
        this.effetives = effetives;
        this.turnNum = turnNum;
        this.completeHandle = completeHandle;
        // The attacker is looked up once here, so its role must already be registered with
        // BattleManager when the command is built.
        sourceRole = BattleManager.getSelf().getBattleRole(sourceId);
        this.startEffect = startEffect;
        this.hitEffect = hitEffect;
        effect = new ArrayList();
    }

    bool isInited = false;

    public override List<string> getTheEffetiveNames()
    {
        // Collects startEffect and hitEffect, skipping empty names and "-1", only once isInited is
        // true; before that the caller gets null, not an empty list.
        if (isInited)
        {
            var result = new List<string>();
            System.Action<string> addName = (name) =>
            {
                if (name != "-1" && !string.IsNullOrEmpty(name))
                {
                    result.Add(name);
                }
            };
            addName.Invoke(startEffect);
            addName.Invoke(hitEffect);
            return result;
        }
        else
        {
            return null; 
        }
    }

    public override void exec()
    {
        // Snapshots the attacker's transform so doOver can restore it, even when the command ends
        // early.
        backPosition = sourceRole.battleRole.transform.localPosition;
        backUpRotation = sourceRole.battleRole.transform.localRotation;
        backUpScale = sourceRole.battleRole.transform.localScale;

        Effetive effetive = null;

        // Walks the entries in order: dead targets get the death visuals, and the first living one
        // becomes firstTarget, whose position decides where the attacker runs.
        for (int i = 0; i < effetives.Count; i++)
        {
            effetive = (Effetive) effetives[i];

            BattleRole target = BattleManager.getSelf().getBattleRole(effetive.targetId);
            if (target.isDead)
            {
                destroy(target);
            }
            else
            {
                firstTarget = target;
                break;
            }
        }
        if (firstTarget == null)
        {
            //所有人都挂了,不用继续做了
            doOver();
            return;
        }
        if (sourceRole.isDead) //如果是自己死了,直接消失
        {
            doOver();
            return;
        }
        sourceRole.battleRole.name = "sourceRole " + sourceRole.logicRole.sbd.name;
        string name1 = null;
        string name2 = null;

        string showId1 = null;
        string showId2 = null;

        int id1 = 0;
        int id2 = 0;
        // The attacker fills the 1 slots when it is on the right and the 2 slots otherwise, with
        // firstTarget in the other slots; the 2 values are passed to the UI first.
        if (sourceRole.logicRole.isRight)
        {
            name1 = sourceRole.logicRole.sbd.name;
            showId1 = sourceRole.logicRole.sbd.showId;
            id1 = sourceRole.logicRole.sbd.id;

            name2 = firstTarget.logicRole.sbd.name;
            showId2 = firstTarget.logicRole.sbd.showId;
            id2 = firstTarget.logicRole.sbd.id;
        }
        else
        {
            name1 = firstTarget.logicRole.sbd.name;
            showId1 = firstTarget.logicRole.sbd.showId;
            id1 = firstTarget.logicRole.sbd.id;

            name2 = sourceRole.logicRole.sbd.name;
            showId2 = sourceRole.logicRole.sbd.showId;
            id2 = sourceRole.logicRole.sbd.id;
        }
        BattleManager.getSelf().updateUIBattleRoleName(name2, showId2, name1, showId1, id2, id1);

        isTargetRight = firstTarget.logicRole.isRight;
        targetX = firstTarget.battleRole.transform.localPosition.x;
        targetY = firstTarget.battleRole.transform.localPosition.y;
        // Example: a right-side target at x = 300 gives targetX = 255, so the attacker stops 45
        // units in front of the target instead of on top of it.
        if (firstTarget.logicRole.isRight)
        {
            targetX -= 45;
        }
        else
        {
            targetX += 45;
        }

        if (sourceRole.isDead)
        {
            doOver();
            return;
        }

        Vector3 pos = sourceRole.battleRole.transform.localPosition;
        backPosition = pos;
        // Shifted 100 units on z for the whole attack; the dash keeps this z, and doOver restores
        // the original position.
        pos.z -= 100;
        sourceRole.battleRole.transform.localPosition = pos;

        //如果是隐藏顺便把自己弄隐藏
        if (isAttackHide)
        {
            var panel = sourceRole.battleRole.GetComponent<UIPanel>();
            panel.alpha = 0f;
        }

        MusicManger.getSelf().playAudio("fight/"+ sourceRole.logicRole.sbd.attackSound);
        // The dash and hit sequence. It runs directly, or is passed as the callback of the "无序"
        // head text when IsWuXu is set.
        System.Action action = () =>
        {
            TweenPosition tp = TweenPosition.Begin(sourceRole.battleRole.gameObject, lastTime, new Vector3(targetX, targetY, pos.z));
            tp.onFinished = (tweener) =>
            {
                // Sets the final x and y explicitly, keeping the tweened z.
                Vector3 p = sourceRole.battleRole.transform.localPosition;
                p.x = targetX;
                p.y = targetY;
                sourceRole.battleRole.transform.localPosition = p;

                //播放动作
                sourceRole.logicRole.play(attackAction);

                //如果是隐藏顺便把自己弄隐藏
                if (isAttackHide)
                {
                    var panel = sourceRole.battleRole.GetComponent<UIPanel>();
                    panel.alpha = 0f;
                }

                //显示伤害等各种数字
                float delaySec = 0;
                for (int i = 0; i < effetives.Count; i++)
                {
                    string dirName = "w";
                    Effetive effetive = (Effetive)effetives[i];
                    BattleRole br = BattleManager.getSelf().getBattleRole(effetive.targetId);
                    if (br.isDead)
                    {
                        destroy(br);
                    }
                    else
                    {
                        bool isHit = true;
                        // Damage type is a bit mask; the dodge flag is checked first, so an entry
                        // with both the dodge and crit bits shows only the dodge.
                        if ((effetive.damageType & Effetive.DAMAGE_SHANBI) ==Effetive.DAMAGE_SHANBI)  //闪避
                        {
                            isHit = false;
                            BattleManager.getSelf().showHeadTxt(br.logicRole.isRight, br.battleRole, "闪避", delaySec);
                            delaySec += 0.4f;

                            //播放闪避特效
                            string url = "picture_15_tishenshu_shouji";//闪避动画

                            // The target's shadow, sprite and health bar are hidden while the
                            // dodge animation plays at its position, and shown again when that
                            // animation completes; this animation is not added to effect and ends
                            // itself.
                            br.battleRole.transform.Find("shadow").gameObject.SetActive(false);
                            br.battleRole.transform.Find("spriteRole").gameObject.SetActive(false);
                            br.battleRole.transform.Find("Xuetiao").gameObject.SetActive(false);
                            SpriteEffectAnimation animation = new SpriteEffectAnimation(BattleManager.getSelf().root, url, 20, false);
                            animation.effect.transform.localPosition = new Vector3(br.battleRole.gameObject.transform.localPosition.x, br.battleRole.gameObject.transform.localPosition.y, animation.effect.transform.localPosition.z);
                            if (!br.logicRole.isRight)
                            {
                                Quaternion rotation = animation.effect.transform.localRotation;//将原四元数赋给临时四元数
                                rotation.y = 180;
                                animation.effect.transform.localRotation = rotation;
                            }
                            animation.PlayCompleteEvent += (@object, arv) =>
                            {
                                br.battleRole.transform.Find("shadow").gameObject.SetActive(true);
                                br.battleRole.transform.Find("spriteRole").gameObject.SetActive(true);
                                br.battleRole.transform.Find("Xuetiao").gameObject.SetActive(true);
                                animation.end();
                            };
                        }
                        else if ((effetive.damageType & Effetive.DAMAGE_BAOJI) == Effetive.DAMAGE_BAOJI) //暴击
                        {
                            // The crit text is shown over the attacker, not the target, and the
                            // damage number gets dirName "y" instead of "w".
                            BattleManager.getSelf().showHeadTxt(sourceRole.logicRole.isRight, sourceRole.battleRole, "暴击", delaySec);
                            delaySec += 0.4f;

                            dirName = "y";
                            // Tilts the target sprite 30 degrees on z over 0.1 s;
                            // DelegateTweenFinish, which receives the role through data, tilts it
                            // back.
                            Quaternion rotation = br.battleRole.transform.Find("spriteRole").rotation;
                            rotation *= Quaternion.Euler(0f, 0f, 30f);
                            TweenRotation trotate = TweenRotation.Begin(br.battleRole.transform.Find("spriteRole").gameObject, 0.1f,rotation);
                            trotate.onFinished = DelegateTweenFinish;
                            trotate.data = br;
                        }else
                        {
                            Quaternion rotation = br.battleRole.transform.Find("spriteRole").rotation;
                            rotation *= Quaternion.Euler(0f, 0f, 30f);
                            TweenRotation trotate = TweenRotation.Begin(br.battleRole.transform.Find("spriteRole").gameObject, 0.1f, rotation);
                            trotate.onFinished = DelegateTweenFinish;
                            trotate.data = br;
                        }

                        if (isHit)
                        {
                            //特效
                            int pugongzhenpin = 24;
                            // A five-digit id, for example 10001, reads the value from
                            // DiZiCofigData, and any other id from GuaiWuConfigData; the value is
                            // passed to the hit effect played on the target.
                            if (sourceRole.logicRole.sbd.id.ToString().Length == 5)
                            {
                                pugongzhenpin = DiZiCofigData.getSelf().dataDic[sourceRole.logicRole.sbd.id].pugongzhenpin;
                            }else
                            {
                                pugongzhenpin = GuaiWuConfigData.getSelf().getGuaiWuData(sourceRole.logicRole.sbd.id).pugongzhenpin;
                            }
                            SpriteEffectAnimation showEffect = new SpriteEffectAnimation(br.battleRole, hitEffect, pugongzhenpin, true);

                            Quaternion rotation = showEffect.effect.transform.localRotation;//将原四元数赋给临时四元数
                            rotation.y = 180;
                            showEffect.effect.transform.localRotation = rotation;

                            effect.Add(showEffect);

                            // skillId 0 means a plain attack that uses the target's own hit sound.
                            // Otherwise the skill's effect config lists hit sounds separated by
                            // ';' and indexed by the target's sex, so "a;b" with sex 1 plays "b".
                            if (skillId == 0)
                            {
                                //受击音效
                                MusicManger.getSelf().playAudio("fight/" + br.logicRole.sbd.hitSound);
                            }else
                            {
                                //有技能的话，就取技能播放的特效群里面的对应的人物性别播放
                                JiNengData jiNengData = JiNengConfigData.getSelf().dataDic[this.skillId];
                                TeXiaoConfig teXiao  = TeXiaoConfigData.GetSelf().GetTheTexiao(jiNengData.TeXiaoID);
                                string shoujiyinxiao = teXiao.ShouJiYinXiao.Split(';')[br.logicRole.sbd.sex];
                                MusicManger.getSelf().playAudio("fight/" + shoujiyinxiao);
                            }


                        }
                        //扣血值
                        if (effetive.damage > 0)
                        {
                            // Damage at or above current HP kills, and curHP is clamped to 0
                            // instead of going negative. Example: curHP 50, maxHP 200, damage 80
                            // gives curHP 0 and slider 0; damage 30 on curHP 100 gives 70 and
                            // slider 0.35.
                            bool isDestroy = effetive.damage >= br.logicRole.sbd.curHP;
                            br.isDead = isDestroy;
                            int hitNum = effetive.damage;
                            if (isDestroy)//如果这次攻击会死亡，只扣掉自己的血量
                            {
                                br.logicRole.sbd.curHP = 0;
                                destroy(br);
                            }
                            else
                            {
                                br.logicRole.sbd.curHP -= System.Convert.ToInt32(hitNum);
                            }
                            br.logicRole.blood.sliderValue = (br.logicRole.sbd.curHP/System.Convert.ToSingle(br.logicRole.sbd.maxHP));
                            if (isDestroy)//如果这次攻击会死亡，只扣掉自己的血量
                            {
                                BattleManager.getSelf().updateUIChuzhan();
                            }
                            // The number shown is the full damage, even when it exceeds the HP
                            // that was left.
                            BattleManager.getSelf().showHeadBlood(br.logicRole.isRight, br.battleRole, hitNum, dirName, delaySec);
                        }
                    }
                }

                //播放完动作监听完成
                RolePlayCompleteDelegate = this.onActionPlayOver;
                sourceRole.logicRole.PlayCompleteEvent += RolePlayCompleteDelegate;
            };
        };
        if (IsWuXu)
        {
            BattleManager.getSelf().showHeadTxt(sourceRole.logicRole.isRight, sourceRole.battleRole, "无序", 0f, action);
        }else
        {
            action();
        }
    }

    private void onActionPlayOver(object sender,System.EventArgs e)
    {
        // Unsubscribes first, so a later action completion on the same role does not run this
        // command's return again.
        sourceRole.logicRole.PlayCompleteEvent -= RolePlayCompleteDelegate;
        moveX = targetX;
        moveY = targetY;
        targetX = sX;
        targetY = sY;
        startTime = Time.time;
        isPlay = true;
        // Counters are checked only after the attacker is back at backPosition.
        TweenPosition.Begin(sourceRole.battleRole.gameObject, lastTime, backPosition).onFinished = (Tween) =>
        {
            checkCounter();
        };

    }

    private void destroy(BattleRole br)
    {
        // A hidden health bar marks a role that has already been destroyed, so repeated calls for
        // the same dead role from exec, the hit loop or the damage step do nothing.
        if (!br.battleRole.transform.Find("Xuetiao").gameObject.activeSelf)
        {
            return;
        }
        GameObject role = br.battleRole.transform.Find("spriteRole").gameObject;
        //变灰
        UISprite roleSp = role.GetComponent<UISprite>();
        // Dims the sprite to 0.1 on each colour channel while keeping alpha, then fades it out
        // over 0.3 s.
        var color = roleSp.color;
        color.g = 0.1f;
        color.b = 0.1f;
        color.r = 0.1f;
        roleSp.color = color;
        //去掉血
        GameObject hp = br.battleRole.transform.Find("Xuetiao").gameObject;
        hp.SetActive(false);
        //去掉影子
        GameObject shadow = br.battleRole.transform.Find("shadow").gameObject;
        shadow.SetActive(false);
        //淡入淡出到消失
        TweenAlpha.Begin(role, 0.3f, 0);

        // At the same time the sprite is squeezed to 1% width, stretched 1.9 times in height and
        // moved to local x 0, y 180.
        var scale = role.transform.localScale;
        scale.x = 0.01f;
        scale.y *= 1.9f;
        TweenScale.Begin(role, 0.3f, scale);

        scale = role.transform.localScale;
        scale.x = 0;
        scale.y = 180;
        TweenPosition.Begin(role, 0.3f, scale);
    }


    private bool isPlay = true;

    public override void update()
    {
    }
    /// <summary>
    /// 当没有闪避的时候检查反击情况，有的话增加反击的命令
    /// </summary>
    private void checkCounter()
    {
        // Dead targets never counter, including ones killed by this attack, because the damage
        // step already set their isDead.
        for (int i = 0; i < effetives.Count; i++)
        {
            Effetive effetive = (Effetive)effetives[i];
            BattleRole br = BattleManager.getSelf().getBattleRole(effetive.targetId);
            if (br.isDead)
            {
                continue;
            }
            // Each counter is a new attack by the target on this command's attacker, carrying the
            // counter damage and type. It uses the target's configured basic attack as hit effect,
            // with no start effect, skill or hiding, and is handed to insertBattleCommand.
            if (effetive.counterType != 0)
            {
                ArrayList subs = new ArrayList();
                Effetive e = new Effetive();
                e.targetId = sourceId;
                e.damageType = effetive.counterType;
                e.damage = effetive.counter;
                subs.Add(e);
                BattleRole otherBr = BattleManager.getSelf().getBattleRole(effetive.targetId);
                string name = "effect_can";
                // The same five-digit id rule picks which config table supplies the hit effect
                // name; both branches replace "effect_can".
                if (otherBr.logicRole.sbd.id.ToString().Length == 5)
                {
                    name = DiZiCofigData.getSelf().dataDic[otherBr.logicRole.sbd.id].putonggongji.TrimEnd();

                }
                else
                {
                    name = GuaiWuConfigData.getSelf().getGuaiWuData(otherBr.logicRole.sbd.id).puTongGongJi.TrimEnd();
                }
                AttackCommand ac = new AttackCommand("普通攻击,反击",BattleManager.getSelf().createCommandCompleteHandle(), effetive.targetId,subs,string.Empty,name,turnNum, Role.ACTION_ATK,false,0,false);
                BattleManager.getSelf().insertBattleCommand(ac);
                BattleManager.getSelf().showHeadTxt(br.logicRole.isRight, br.battleRole, "反击");
            }
        }
        // Runs after all counters are queued, so the completion handle fires last.
        doOver();
    }

    private void doOver()
    {
        // Restores the transform saved in exec, undoing the z shift and any rotation or scale
        // changes.
        sourceRole.battleRole.transform.localPosition = backPosition;
        sourceRole.battleRole.transform.localRotation = backUpRotation;
        sourceRole.battleRole.transform.localScale = backUpScale;

        if (updateTurn)
        {
            BattleManager.getSelf().updateUITurn(turnNum);
        }
        //重置位置
        if (backPosition != Vector3.zero)
        {
            sourceRole.battleRole.transform.localPosition = backPosition;
        }
        // Afterwards sourceRole, effetives and effect are null, so the command is finished and
        // cannot be executed again.
        isPlay = false;
        firstTarget = null;
        sourceRole = null;
        effetives = null;

        for (int i = 0; i < effect.Count; ++i)
        {
            IAnimation pb = (IAnimation)effect[i];
            pb.end();
        }
        effect.Clear();
        effect = null;
        RolePlayCompleteDelegate = null;
        completeHandle(0);
        completeHandle = null;
    }

    /// <summary>
    /// 受击后闪回
    /// </summary>
    /// <param name="tween"></param>
    void dodgeTweenFinish(UITweener tween)
    {
        BattleRole br = (BattleRole)tween.data;
        Vector3 position = br.battleRole.transform.localPosition;
        if (isTargetRight )
        {
            position.x -= 80;
        }
        else
        {
            position.x += 80;
        }
        TweenPosition.Begin(br.battleRole, 0.1f, position);
    }
    /// <summary>
    /// 受击旋转
    /// </summary>
    /// <param name="tween"></param>
    void DelegateTweenFinish(UITweener tween)
    {
        BattleRole br = (BattleRole)tween.data;
        // Applies -30 degrees on z to the current rotation, cancelling the 30-degree tilt from the
        // hit.
        Quaternion rotation = br.battleRole.transform.Find("spriteRole").rotation;
        rotation *= Quaternion.Euler(0f, 0f, -30f);
        TweenRotation trotate = TweenRotation.Begin(br.battleRole.transform.Find("spriteRole").gameObject, 0.1f, rotation);
    }
}
