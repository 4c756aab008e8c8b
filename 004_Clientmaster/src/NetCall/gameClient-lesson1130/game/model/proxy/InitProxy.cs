/*
 * Registers a TxtsProxy with the data facade as soon as an instance is built.
 */
using PureMVC.Patterns;
using game.model.response.dc.gamerun;
using game.model.proxy.status;
using game.model.proxy.roles;
using game.facade.data;
using game.model.proxy.txts;


namespace game.model.proxy
{
    /// <summary>
    /// 一开始就需要产生的代理对象
    /// </summary>
    public class InitProxy
    {
        public InitProxy()
        {
            init();
        }

        protected void init()
        {
            // Registration runs from the constructor, so each new InitProxy calls RegisterProxy
            // again.
            game.facade.data.DataFacade.GetInstance().RegisterProxy(new TxtsProxy());
        }
    }
}
