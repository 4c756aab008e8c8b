/*
 * Proxy under ROLES_LIST that stores the role list as an untyped object; getData and setData just
 * read and write the base Data.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;
using game.log;
using game.util;
namespace game.model.proxy.roles
{
    /// <summary>
    /// 角色信息代理
    /// </summary>
    public class RolesProxy : Proxy, IProxy, INotifier
    {
        public RolesProxy()
        {
            base.ProxyName = game.model.proxy.ProxyName.ROLES_LIST;
        }
        public object getData()
        {
            return (this.Data);
        }
        public void setData(object data)
        {
            this.Data = data;
        }
    }
}
