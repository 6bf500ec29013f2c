/*
 * Wraps strings in Unity rich-text color tags and pulls a color or the plain text back out of a
 * single tagged chat string.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelriLix.Business.UI
{
    public static class UIFeatureColor
    {
        public static string SetPowerChangeColor(string power)
        {
            return "<color=#eda339>" + power + "</color>";
        }

        public static string SetAttrAddColor(string Attr)
        {
            return "<color=#64ba2e>" + Attr + "</color>";
        }

        public static string SetAttrReduceColor(string Attr)
        {
            return "<color=#ef4941>" + Attr + "</color>";
        }

        public static string NotEnoughItems(string costNum)
        {
            return "<color=red>" + costNum + "</color>";
        }



        // 生成聊天内容的颜色
        public static Color getRawColor(string input)
        {
            // Reads only the first '#' and '>' pair. Example: "<color=#ff8000>hi</color>" gives
            // hex ff8000 and Color(1, 0.502, 0). Named colors without '#' return black. Fewer than
            // six hex digits make Substring throw, and digits after the sixth are ignored.
            string text = input.Replace("</color>", string.Empty);
            int a = text.IndexOf('#');
            int b = text.IndexOf('>');
            if (a >= 0 && b > a)
            {
                string colorHex = text.Substring(a + 1, b - a - 1);

                string r = colorHex.Substring(0, 2);
                string g = colorHex.Substring(2, 2);
                string blue = colorHex.Substring(4, 2);

                int red_value = System.Convert.ToInt32(r, 16);
                int green_value = System.Convert.ToInt32(g, 16);
                int blue_value = System.Convert.ToInt32(blue, 16);

                return new Color((float)red_value / 255.0f, (float)green_value / 255.0f, (float)blue_value / 255.0f);
            }
            return Color.black;
        }

        public static string getRawText(string input)
        {
            // Removes every closing tag, but only the first opening tag through the first '>'
            // after it.
            string retSrc = input.Replace("</color>", string.Empty);
            int a = retSrc.IndexOf('<');
            int b = a >= 0 ? retSrc.IndexOf('>', a) : -1;
            if (a >= 0 && b >= 0)
            {
                string t = retSrc.Substring(a, b - a + 1);
                // Replace removes every occurrence of that exact opening tag, not just the first.
                // Example: "<color=#fff>a</color>" gives "a".
                retSrc = retSrc.Replace(t, string.Empty);
            }
            return retSrc;
        }
    }
}
