/*
 * Static helpers that pack a Unity Color into an int with 8 bits per channel in A, R, G, B order,
 * unpack such ints (with or without alpha) back into a Color, and format the low 24 bits of an int
 * as six hex digits.
 */
using UnityEngine;
using Game.Logic;

namespace Game.Common
{
    public class XMath
    {
        /// <summary>
        //  颜色转化为int, ARGB, 每个格式8位
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static int ColorToInt(Color c)
        {
            int color = 0;
            // Each channel is scaled from 0..1 to 0..255, rounded, and shifted into its byte.
            // Opaque white (1,1,1,1) gives 0xFFFFFFFF, which as an int is −1.
            color |= Mathf.RoundToInt(c.a * 255) << 24;
            color |= Mathf.RoundToInt(c.r * 255) << 16;
            color |= Mathf.RoundToInt(c.g * 255) << 8;
            color |= Mathf.RoundToInt(c.b * 255);
            return color;       //返回十进制颜色值

        }

        /// <summary>
        /// Int转换成颜色
        /// </summary>
        /// <param name="val"> rgba 颜色 </param>
        /// <returns></returns>
        public static Color IntToColor(int val)
        {
            float inv = 1.0f / 255.0f;
            Color c = Color.black;
            // The & 0xFF after each shift drops the sign bits that >> brings in for negative ints,
            // so −1 decodes back to opaque white.
            c.a = inv * ((val >> 24) & 0xFF);
            c.r = inv * ((val >> 16) & 0xFF);
            c.g = inv * ((val >> 8) & 0xFF);
            c.b = inv * (val & 0xFF);
            return c;
        }

        /// <summary>
        /// Int(rgb)转换成颜色
        /// </summary>
        /// <param name="val"> rgb 颜色 </param>
        /// <returns></returns>
        public static Color IntRGBToColor(uint val)
        {
            float inv = 1.0f / 255.0f;
            Color c = Color.black;
            // The input has no alpha, so alpha is always 1 and any bits above the low 24 are
            // ignored.
            c.a = 1.0f;
            c.r = (inv * ((val >> 16) & 0xFF));
            c.g = (inv * ((val >> 8) & 0xFF));
            c.b = (inv * (val & 0xFF));
            return c;
        }

        /// <summary>
        /// 整形转 16进制的str
        /// </summary>
        public static string DecimalToHex(int num)
        {
            // The mask drops the alpha byte, so −1 gives "FFFFFF" and 255 gives "0000FF".
            num = num & 0xFFFFFF;
            return num.ToString("X6");
        }
    }
}
