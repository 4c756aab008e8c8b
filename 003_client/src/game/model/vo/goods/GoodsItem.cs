/*
 * Plain reward or goods reference: type, config id, unique id and a count that defaults to 1.
 */
namespace com.game.common.game.model.vo.goods
{
    public class GoodsItem
    {
        public int type;
        public int id;
        public long onlyid;
        public int num = 1;
    }
}
