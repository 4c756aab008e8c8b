/*
 * Mutable holder for one equipment type's key, display name and icon. Each property reads and
 * writes its private field directly with no checks, and all three values start as null.
 */
namespace game.model.vo.HeroPlayer
{
    public class EquipTypeInfo
    {
        private string _type;
        private string _desc;
        private string _img;

        public EquipTypeInfo()
        {
        }

        /// <summary>
        /// 装备类型 weapon武器 hat帽子 armor防具 fashion时装 wing翅膀
        /// </summary>
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// 装备类型名字
        /// </summary>
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        /// <summary>
        /// 装备类型icon
        /// </summary>
        public string img
        {
            get { return _img; }
            set { _img = value; }
        }
    }
}
