/*
 * Static lookup helpers that turn integer codes from game data into display text, sprite names and
 * Unity colors. Every method follows one pattern: it starts from a default value, overwrites it in
 * a switch for the known codes and returns it, so no input throws or yields null. Defaults differ
 * by method. Some embed the unknown code in the returned text, some fall back to the value of
 * grade 1, and the equipment type lookups return an empty string.
 */
using System;
using game.model.vo;
using UnityEngine;
namespace game.util
{
    public class UtilTools
    {
        public static string GetSex(int sex)
        {
            // Only 1 maps to the male text; every other value, including 0 and negatives, yields
            // the female text.
            return sex == 1 ? "男" : "女";
        }
        public static string GetAttr(int attr)
        {
            // An unknown code falls through the switch and keeps this text with the number
            // appended, so 40 returns the prefix followed by 40.
            string info = "暂未确定的属性:" + attr;

            // Codes 1 to 32 are mapped, and each case only replaces info, so the order of the
            // cases does not matter.
            switch (attr)
            {
                case 1:
                    info = "精于忍术";
                    break;
                case 2:
                    info = "精于幻术";
                    break;
                case 3:
                    info = "精于体术";
                    break;
                case 4:
                    info = "体术生命兼修";
                    break;
                case 5:
                    info = "忍术体术兼修";
                    break;
                case 6:
                    info = "体术忍术兼修";
                    break;
                case 7:
                    info = "忍术防御兼修";
                    break;
                case 8:
                    info = "幻术防御兼修";
                    break;
                case 9:
                    info = "体术幻术兼修";
                    break;
                case 10:
                    info = "幻术忍术兼修";
                    break;
                case 11:
                    info = "忍术生命兼修";
                    break;
                case 12:
                    info = "幻术体术兼修";
                    break;
                case 13:
                    info = "防御如刚";
                    break;
                case 14:
                    info = "忍术幻术兼修";
                    break;
                case 15:
                    info = "幻术生命兼修";
                    break;
                case 16:
                    info = "生命忍术兼修";
                    break;
                case 17:
                    info = "体术防御兼修";
                    break;
                case 18:
                    info = "生命体术兼修";
                    break;
                case 19:
                    info = "防御忍术兼修";
                    break;
                case 20:
                    info = "生命幻术兼修";
                    break;
                case 21:
                    info = "生命旺盛";
                    break;
                case 22:
                    info = "防御生命兼修";
                    break;
                case 23:
                    info = "防御体术兼修";
                    break;
                case 24:
                    info = "迅捷如风";
                    break;
                case 25:
                    info = "速度生命兼修";
                    break;
                case 26:
                    info = "生命速度兼修";
                    break;
                case 27:
                    info = "防御速度兼修";
                    break;
                case 28:
                    info = "速度防御兼修";
                    break;
                // Codes 28 through 32 all return the same text as 28, so a caller cannot tell them
                // apart by the returned string.
                case 29:
                    info = "速度防御兼修";
                    break;
                case 30:
                    info = "速度防御兼修";
                    break;
                case 31:
                    info = "速度防御兼修";
                    break;
                case 32:
                    info = "速度防御兼修";
                    break;
            }

            return info;
        }

        public static string GetQuality(int quality)
        {
            // Only grades 1 to 4 have a character; any other value, such as 0 or 5, returns this
            // prefix plus the number.
            string info = "暂未确定的品质:" + quality;

            switch (quality)
            {
                case 1:
                    info = "丁";
                    break;
                case 2:
                    info = "丙";
                    break;
                case 3:
                    info = "乙";
                    break;
                case 4:
                    info = "甲";
                    break;
            }

            return info;
        }

        public static string GetWupinQualityColor(int quality)
        {
            // The default is the same name as grade 1, so an unknown grade renders like grade 1.
            string info = "MPXX0040";

            switch (quality)
            {
                case 1:
                    info = "MPXX0040";
                    break;
                case 2:
                    info = "MPXX0039";
                    break;
                case 3:
                    info = "MPXX0038";
                    break;
                case 4:
                    info = "MPXX0037";
                    break;
            }
            return info;
        }

        public static Color GetDiZiQualityColor(int quality)
        {
            // Grades map as 1 white, 2 green, 3 blue and 4 magenta; anything else stays white, the
            // same as grade 1.
            Color info = Color.white;

            switch (quality)
            {
                case 1:
                    info = Color.white;
                    break;
                case 2:
                    info = Color.green;
                    break;
                case 3:
                    info = Color.blue;
                    break;
                case 4:
                    info = Color.magenta;
                    break;
            }
            return info;
        }



        public static String GetEquipType(int type)
        {
            // Types 1 to 5 have names; any other value returns an empty string, not null.
            string info = "";
            switch (type)
            {
                case 1:
                    info = "兵器";
                    break;
                case 2:
                    info = "头饰";
                    break;
                case 3:
                    info = "服饰";
                    break;
                case 4:
                    info = "饰品";
                    break;
                case 5:
                    info = "鞋子";
                    break;
            }
            return info;
        }
        public static string GetEquipTypeForSpriteName(int type)
        {
            string info = "";
            // Types 1 and 2 share one sprite name, 4 and 5 share another, and 3 has its own; an
            // unknown type returns an empty string.
            switch (type)
            {
                case 1:
                    info ="zhuangbei010";
                    break;
                case 2:
                    info = "zhuangbei010";
                    break;
                case 3:
                    info = "68";
                    break;
                case 4:
                    info = "zhuangbei009";
                    break;
                case 5:
                    info = "zhuangbei009";
                    break;
            }
            return info;
        }
        public static string GetEquipPinZhiForSpriteName(int pz)
        {
            // Unlike the other grade lookups, this one accepts a fifth grade; its default repeats
            // the sprite name of grade 1.
            string info = "zhuangbei015";
            switch (pz)
            {
                case 1:
                    info = "zhuangbei015";
                    break;
                case 2:
                    info = "zhuangbei014";
                    break;
                case 3:
                    info = "zhuangbei012";
                    break;
                case 4:
                    info = "zhuangbei011";
                    break;
                case 5:
                    info = "zhuangbei013";
                    break;
        }
            return info;
        }
	}
}
