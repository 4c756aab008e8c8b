/*
 * Parses the reply to equipping skills: a byte count of entries, each read by
 * HeroPlayerSkillVO.bytesReadForDiZi and kept in wire order, then sent to WUXUE_FACADE as
 * WUXUE_ZHUANGBEI.
 */
using com.game.net;
using game.log;
using game.model.vo.HeroPlayer;
using game.util;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using System.Collections.Generic;

namespace com.game.net.game.model.response.WuXue {

    class WuXueZhuangBeiResponse : BaseResponse {

        public override void onFault(IByteBuffer data) {
            LanguageData info = LanguageKit.getLanguageReponse(data);
            Log.log("返回装备技能信息错误:");
            NoticeManager.sendSysWindow(info);
        }
        public override void onSuccess(IByteBuffer data) {
            Log.log("更新弟子装备");


            // readerId holds the entry count. Each bytesReadForDiZi call must consume exactly one
            // entry, or later entries are read from the wrong offset.
            int readerId = data.readByte();

            List<HeroPlayerSkillVO> skillList = new List<HeroPlayerSkillVO>();
            for (int i = 0; i < readerId; i++) {
                HeroPlayerSkillVO skillVO = new HeroPlayerSkillVO();
                skillVO.bytesReadForDiZi(data);
                skillList.Add(skillVO);
            }
            Facade.GetInstance("WUXUE_FACADE").SendNotification("WUXUE_ZHUANGBEI", skillList);
        }
    }
}
