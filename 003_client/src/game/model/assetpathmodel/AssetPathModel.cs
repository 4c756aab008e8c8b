/*
 * Static arrays of .mmf asset URLs, grouped into login, default, action and tip sets. Each entry
 * is a relative path prefixed with LinkRef.getURL(). The prefix is read once, when the static
 * fields are initialized, so these arrays do not follow any later change in what getURL returns.
 */
using game.model.netip;

namespace game.model.assetpathmodel
{
    public class AssetPathModel
    {
        public AssetPathModel()
        {

        }
        public static string[] loginAsset = new string[] {
        LinkRef.getURL()+"assets/mmf/loginasset.mmf",
        LinkRef.getURL()+"assets/mmf/loginAssets.mmf",
        LinkRef.getURL()+"assets/mmf/SiSelect.mmf"};

        public static string[] defaultAsset = new string[] {
        LinkRef.getURL()+"assets/mmf/Default_Role.mmf",
        LinkRef.getURL() + "assets/mmf/jindouyun/bai_free.mmf",
        LinkRef.getURL()+"assets/mmf/UIData.mmf",
        LinkRef.getURL()+"assets/mmf/New_UIData.mmf"};

        /// <summary>
        /// Holds SiSelect.mmf from loginAsset plus the four defaultAsset entries, with UIData.mmf
        /// and New_UIData.mmf in the opposite order.
        /// </summary>
        public static string[] doActionAsset = new string[] {LinkRef.getURL()+"assets/mmf/SiSelect.mmf",
        LinkRef.getURL()+"assets/mmf/Default_Role.mmf", LinkRef.getURL()+"assets/mmf/jindouyun/bai_free.mmf",
        LinkRef.getURL()+"assets/mmf/New_UIData.mmf",LinkRef.getURL()+"assets/mmf/UIData.mmf"};//操作资源及其它资源


        /// <summary>
        /// Nine tip files, all under assets/mmf/tip/.
        /// </summary>
        public static string[] tipAsset = new string[] 
        {
         
        LinkRef.getURL() +"assets/mmf/tip/dakongtip.mmf",
            LinkRef.getURL() + "assets/mmf/tip/fumotip.mmf",
            LinkRef.getURL() + "assets/mmf/tip/hechengtip.mmf",
            LinkRef.getURL() + "assets/mmf/tip/jiandingtip.mmf",
            LinkRef.getURL() + "assets/mmf/tip/kemingtip.mmf",
            LinkRef.getURL() + "assets/mmf/tip/qianghuatip.mmf",
            LinkRef.getURL() + "assets/mmf/tip/shengxingtip.mmf",
            LinkRef.getURL() + "assets/mmf/tip/xiangqiantip.mmf",
            LinkRef.getURL() + "assets/mmf/tip/zhaichutip.mmf"
        };


    }
}
