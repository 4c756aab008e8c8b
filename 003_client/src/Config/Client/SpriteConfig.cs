/*
 * Plain data record for one sprite's animation setup: frame counts per action, drawing offsets,
 * monster and equipment flags, and the action names used for attack and jump.
 */
namespace game.model.config
{
    public class SpriteConfig
    {
        public string name;
        public int standCount;
        public int walkCount;
        public int damageCount;
        public int spellCount;
        public int dieCount;
        public int dazuoCount;
        public bool derc;
        public int id;
        public int offx;
        public int offy;
        public int _roffX;
        public int _roffY;
        public bool ismonster;
        public int isNew;
        public int isWuQi;//是否需要换装，默认0;换装1
        public string equipEffectPath;//默认为空，当isNew，isWuQi为1时，新增此参数
        public string attack = "attack";
        public string jump = "jump";

        /// <summary>
        /// Arguments are copied one-to-one into fields, but their order differs from the field
        /// order: offx and offy come before id, and damagaCount and magicCount fill damageCount and
        /// spellCount. When attack and jump are omitted they fall back to "attack" and "jump", the
        /// same as the field initializers.
        /// </summary>
        public SpriteConfig(string name, int standCount, int walkCount, int damagaCount, int magicCount, int dieCount,
                            int dazuoCount, bool derc, int offx, int offy, int id, int _roffX, int _roffY,
                            bool ismonster, int isNew, int isWuQi, string equipEffectPath, string attack = "attack",
                            string jump = "jump")
        {
            this.name = name;

            this.standCount = standCount;

            this.walkCount = walkCount;

            this.damageCount = damagaCount;

            this.spellCount = magicCount;

            this.dieCount = dieCount;

            this.dazuoCount = dazuoCount;

            this.derc = derc;

            this.id = id;

            this.offx = offx;

            this.offy = offy;
            this._roffX = _roffX;
            this._roffY = _roffY;
            this.ismonster = ismonster;
            this.isNew = isNew;
            this.isWuQi = isWuQi;
            this.equipEffectPath = equipEffectPath;
            this.attack = attack;
            this.jump = jump;
        }
    }
}
