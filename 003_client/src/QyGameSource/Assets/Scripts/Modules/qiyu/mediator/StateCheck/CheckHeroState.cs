/*
 * Reads the current GameState from the game-status proxy registered on the data facade, and
 * returns true when any one of several blocking conditions holds.
 */
using game.facade;
using game.model.gamestatus;
using game.model.proxy;
using PureMVC.Patterns;

namespace game.view.checkstate
{
    public class CheckHeroState
    {
        public CheckHeroState()
        {

        }

        /// <summary>
        /// 是否处于特殊状态,不允许拖拽头像
        /// </summary>
        /// <returns></returns>
        public static bool isSpecialState()
        {
            bool result = false;
            // The proxy must be registered and its Data must be a GameState; otherwise the cast or
            // the member access throws instead of returning false.
            Proxy gameStatusPro = (Proxy)Facade.GetInstance(GameFacade.DATA_FACADE).RetrieveProxy(ProxyName.GAME_STATUS_PROXY);
            GameState gameState = (GameState)gameStatusPro.Data;

            // True when the fight state is anything other than NOSELFFIGHT, the trade state is
            // BAITAN or TRADE, or the action state is DIE or TIAOYUE; any single condition is
            // enough.
            if (gameState.getSelfFightState() != SelfFightState.NOSELFFIGHT
                || gameState.getTradeState() == TradeState.BAITAN
                || gameState.getTradeState() == TradeState.TRADE
                || gameState.getActState() == ActionState.DIE
                || gameState.getActState() == ActionState.TIAOYUE
                )
            {
                result = true;
            }

            return result;
        }
    }
}
