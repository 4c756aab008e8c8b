/*
 * Overrides the VIP check: it fetches the data of the HERO_PLAYER_INFO proxy from the data facade
 * into heroinfo, then returns false whatever that data holds.
 */
using UnityEngine;

using PureMVC.Interfaces;
using PureMVC.Patterns;

using game.facade;
using game.model.proxy;
using game.model.vo.HeroPlayer;

namespace game.model.netip.actionProxy
{
    public class MainActionProxy : BaseActionProxy
    {
        private HeroPlayerInfoVO heroinfo;

        public override bool isVipAction()
        {
            IProxy proxy = Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.HERO_PLAYER_INFO);
            heroinfo = (HeroPlayerInfoVO)proxy.Data;
            return false;
        }


    }
}
