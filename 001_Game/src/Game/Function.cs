/*
 * Static helpers for a Unity game client's UI. They format counts (capping at 999+ or abbreviating
 * to K) and build localized attribute text, where percent-type attributes are stored in hundredths
 * and shown as value*0.01 with a percent sign. They also wrap text in bracketed color tags, show
 * message boxes, map weekday numbers to localized names, compute page counts, convert Unix
 * timestamps, trigger network reconnects and fill list items from item data. Every attribute
 * formatter follows one pattern: Define.NeedShowPercentValue picks percent or raw display, and
 * Define.GetAttrLocalName supplies the label. The methods hold no state between calls and need no
 * call order; the only field is PosX, which nothing in this class reads or writes.
 */
using System;
using System.Text;
using UnityEngine;

using Game.Logic;
using Game.UI;
using UICommon = Game.UI.UICommon;
using Game.Data;
using log4net;

namespace Game
{
    public class Function
    {
	    
        #region generic

        /// <summary>
        /// Four-element array, allocated once when the class is initialized and shared by every
        /// caller through the static field.
        /// </summary>
        public static float[] PosX = new float[4];

        /// <summary>
        /// Returns a random multiplier spread by bias percent around 1, e.g. bias 20 gives a value
        /// between 0.8 and 1.2; bias 0 returns exactly 1 without drawing a random number.
        /// </summary>
        public static float GetRatioByBias(int bias)
        {
            if (bias == 0)
                return 1.0f;

            float maxValue = bias;
            float ratio = 1.0f + UnityEngine.Random.Range(-maxValue, maxValue) / 100f;
            return ratio;
        }

        /// <summary>
        /// Counts up to and including 999 are shown exactly, anything from 1000 upward collapses to
        /// the fixed text "999+".
        /// </summary>
        public static string GetItemCountLimit999(int count)
        {
            if (count <= 999)
                return count.ToString();
            else
                return "999+";
        }

        /// <summary>
        /// Values under 1000, including all negatives, print plainly; larger values are first
        /// truncated down to whole hundreds, so 1250 becomes 1200 and shows as "1.2K", while 3000
        /// to 3099 truncate to 3000 and show as "3K" without a decimal. There is no larger unit, so
        /// two million shows as "2000K".
        /// </summary>
        public static string GetNumKString(int count)
        {
            if (count < 1000)
                return count.ToString();

            int mod = count - count % 100;
            if (mod % 1000 == 0)
                return string.Format("{0}K", mod / 1000);
            else
                return string.Format("{0:0.0}K", mod / 1000f);
        }

        /// <summary>
        /// Same truncate-to-hundreds logic as the int overload; with an unsigned count there is no
        /// negative case.
        /// </summary>
        public static string GetNumKString(uint count)
        {
            if (count < 1000)
                return count.ToString();

            uint mod = count - count % 100;
            if (mod % 1000 == 0)
                return string.Format("{0}K", mod / 1000);
            else
                return string.Format("{0:0.0}K", mod / 1000f);
        }

        /// <summary>
        /// Same logic for long counts; the fractional branch divides by a float, so the one-decimal
        /// text comes from a float value.
        /// </summary>
        public static string GetNumKString(long count)
        {
            if (count < 1000)
                return count.ToString();

            long mod = count - count % 100;
            if (mod % 1000 == 0)
                return string.Format("{0}K", mod / 1000);
            else
                return string.Format("{0:0.0}K", mod / 1000f);
        }

        /// <summary>
        /// Only qualities 2 to 6 get a numeric suffix, e.g. 4 gives "equipquality4"; any other
        /// value, including 0, 1 or 7, falls through to the bare base sprite name.
        /// </summary>
        public static string GetQualitySprite(int nQuality)
        {
            string strQualitySprite = "equipquality";

            switch (nQuality)
            {
                case 2:
                    strQualitySprite = string.Format("{0}{1}", strQualitySprite, 2);
                    break;
                case 3:
                    strQualitySprite = string.Format("{0}{1}", strQualitySprite, 3);
                    break;
                case 4:
                    strQualitySprite = string.Format("{0}{1}", strQualitySprite, 4);
                    break;
                case 5:
                    strQualitySprite = string.Format("{0}{1}", strQualitySprite, 5);
                    break;
                case 6:
                    strQualitySprite = string.Format("{0}{1}", strQualitySprite, 6);
                    break;
            }

            return strQualitySprite;
        }

        /// <summary>
        /// Appends a newline only when there is text, so null stays null and an empty string stays
        /// empty, letting callers chain optional lines without producing blank ones.
        /// </summary>
        public static string AddNextLine(string info)
        {
            if (!string.IsNullOrEmpty(info))
                info += "\n";

            return info;
        }

        /// <summary>
        /// Both values zero means the attribute is absent and yields an empty string; differing
        /// values show "label +old arrow +new", and equal values show a single "+value". For a
        /// percent attribute, 150 and 300 become "+1.5%" and "+3%" because the "0.##" format drops
        /// trailing zeros.
        /// </summary>
        public static string GenerateCompareString(string info, int prevValue, int currValue)
        {
            if (prevValue == 0 && currValue == 0)
                return string.Empty;

            if (prevValue != currValue)
            {
                if (Define.NeedShowPercentValue(info))
                {
                    return string.Format(
                        "{0} +{1}% {2} +{3}%", 
                        Define.GetAttrLocalName(info),
                        (prevValue * 0.01f).ToString("0.##"),
                        LocalString.Instance.Get("LocalName_RightArrow"),
                        (currValue * 0.01f).ToString("0.##"));
                }
                else
                {
                    return string.Format(
                        "{0} +{1} {2} +{3}", 
                        Define.GetAttrLocalName(info),
                        prevValue,
                        LocalString.Instance.Get("LocalName_RightArrow"),
                        currValue);
                }
            }
            else
            {
                if (Define.NeedShowPercentValue(info))
                {
                    return string.Format(
                        "{0} +{1}%",
                        Define.GetAttrLocalName(info),
                        (prevValue * 0.01f).ToString("0.##"));
                }
                else
                {
                    return string.Format(
                        "{0} +{1}",
                        Define.GetAttrLocalName(info),
                        prevValue);
                }
            }
        }

        /// <summary>
        /// 用于技能升级描述，分别是技能名, 当前值, 前一级的值，下一级的的值
        /// </summary>
        public static string GenerateCompareString(string info, int value, int prevValue, int currValue)
        {
            // Here value is the current amount and prevValue/currValue are the bonuses; zero
            // bonuses show only the value, equal bonuses show "value +bonus", and differing
            // bonuses add the arrow comparison, e.g. 100, 10, 20 gives "label 100 +10 arrow +20".
            if (prevValue == 0 && currValue == 0)
            {
                if (Define.NeedShowPercentValue(info))
                {
                    return string.Format(
                        "{0} {1}%",
                        Define.GetAttrLocalName(info),
                        (value * 0.01f).ToString("0.##"));
                }
                else
                {
                    return string.Format(
                        "{0} {1}",
                        Define.GetAttrLocalName(info),
                        value);
                }
            }
            else if (prevValue == currValue)
            {
                if (Define.NeedShowPercentValue(info))
                {
                    return string.Format(
                        "{0} {1}% +{2}%",
                        Define.GetAttrLocalName(info),
                        (value * 0.01f).ToString("0.##"),
                        (prevValue * 0.01f).ToString("0.##"));
                }
                else
                {
                    return string.Format(
                        "{0} {1} +{2}",
                        Define.GetAttrLocalName(info),
                        value,
                        prevValue);
                }
            }
            else
            {
                // The bonus comparison text is built first, then the second percent check prefixes
                // it with the label and base value; both checks use the same info, so they always
                // take matching branches.
                string subInfo = string.Empty;
                if (Define.NeedShowPercentValue(info))
                {
                    subInfo = string.Format("+{0}% {1} +{2}%", (prevValue * 0.01f).ToString("0.##"), LocalString.Instance.Get("LocalName_RightArrow"), (currValue * 0.01f).ToString("0.##"));
                }
                else
                {
                    subInfo = string.Format("+{0} {1} +{2}", prevValue, LocalString.Instance.Get("LocalName_RightArrow"), currValue);
                }

                if (Define.NeedShowPercentValue(info))
                {
                    return string.Format(
                        "{0} {1}% {2}",
                        Define.GetAttrLocalName(info),
                        (value * 0.01f).ToString("0.##"),
                        subInfo);
                }
                else
                {
                    return string.Format(
                        "{0} {1} {2}",
                        Define.GetAttrLocalName(info),
                        value,
                        subInfo);
                }
            }
        }

        /// <summary>
        /// A zero value returns an empty string, so callers can concatenate results and have absent
        /// attributes vanish.
        /// </summary>
        public static string GenerateString(string info, int value)
        {
            if (value != 0)
            {
                if (Define.NeedShowPercentValue(info))
                {
                    return string.Format(
                        "{0} +{1}%", 
                        Define.GetAttrLocalName(info),
                        (value * 0.01f).ToString("0.##"));
                }
                else
                {
                    return string.Format(
                        "{0} +{1}",
                        Define.GetAttrLocalName(info),
                        value);
                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The bonus part is appended only when addvalue is strictly positive; zero or negative
        /// addvalue prints just the base value.
        /// </summary>
        public static string GenerateString(string info, int value, int addvalue )
        {
            if (addvalue > 0)
            {
                if (Define.NeedShowPercentValue(info))
                {
                    return string.Format(
                        "{0} {1}% +{2}%", 
                        Define.GetAttrLocalName(info),
                        (value * 0.01f).ToString("0.##"),
                        (addvalue * 0.01f).ToString("0.##"));
                }
                else 
                {
                    return string.Format(
                        "{0} {1} +{2}",
                        Define.GetAttrLocalName(info),
                        value,
                        addvalue);
                }
            }
            else
            {
                if (Define.NeedShowPercentValue(info))
                {
                    return string.Format(
                        "{0} {1}%",
                        Define.GetAttrLocalName(info),
                        (value * 0.01f).ToString("0.##"));
                }
                else
                {
                    return string.Format(
                        "{0} {1}",
                        Define.GetAttrLocalName(info),
                        value);
                }
            }
        }

        /// <summary>
        /// Wraps text as "[color]text[-]", a bracketed color tag closed by [-]; a null or empty
        /// color returns the text unchanged with no tags.
        /// </summary>
        public static string GetColoredString(string text, string color)
        {
            if (string.IsNullOrEmpty(color))
                return text;
            else
                return string.Format("[{0}]{1}[-]", color, text);
        }

        /// <summary>
        /// Shows the singleton message box with a single OK button and no callback.
        /// </summary>
        public static void ShowOKDlg(string title, string content)
        {
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                title,
                content,
                Dlg_MessageBox.MessageBoxType.OK);
        }

        /// <summary>
        /// Forwards handler and data to the singleton message box so the handler receives data; the
        /// null, 0.0f and MessageBoxReturn.OK arguments are fixed for every call.
        /// </summary>
        public static void ShowMsgBox(string title, string content, Dlg_MessageBox.CallBackEventHandler handler, object data)
        {
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Show(
                title,
                content,
                null,
                handler,
                0.0f,
                Dlg_MessageBox.MessageBoxReturn.OK,
                data);
        }

        /// <summary>
        /// Same text as the two-argument GenerateString but without its zero check, so a zero value
        /// still prints "label +0".
        /// </summary>
        public static string GetAttrString(string attrName, int value)
        {
            if (Define.NeedShowPercentValue(attrName))
            {
                return string.Format("{0} +{1}%", Define.GetAttrLocalName(attrName), (value * 0.01f).ToString("0.##"));
            }
            else
            {
                return string.Format("{0} +{1}", Define.GetAttrLocalName(attrName), value);
            }
        }

        /// <summary>
        /// Value-only counterpart of GetAttrString with no label or plus sign; a percent attribute
        /// of 250 gives "2.5%".
        /// </summary>
        public static string GetAttrValueString(string attrName, int value)
        {
            if (Define.NeedShowPercentValue(attrName))
            {
                return string.Format("{0}%", (value * 0.01f).ToString("0.##"));
            }
            else
            {
                return string.Format("{0}", value);
            }
        }

        /// <summary>
        /// 根据数字返回如星期几的字符串
        /// </summary>
        /// <param name="iDay"></param>
        /// <returns></returns>
        public static string GetWeekString(int iDay)
        {
            // Numbering runs 1 = Monday through 7 = Sunday, unlike System.DayOfWeek where Sunday
            // is 0; 0 or any other out-of-range number returns an empty string.
            switch (iDay)
            {
                case 1:
                    return LocalString.Instance.Get("LocalName_Monday");
                case 2:
                    return LocalString.Instance.Get("LocalName_Tuesday");
                case 3:
                    return LocalString.Instance.Get("LocalName_Wednesday");
                case 4:
                    return LocalString.Instance.Get("LocalName_Thursday");
                case 5:
                    return LocalString.Instance.Get("LocalName_Friday");
                case 6:
                    return LocalString.Instance.Get("LocalName_Saturday");
                case 7:
                    return LocalString.Instance.Get("LocalName_Sunday");
                default:
                    return string.Empty;

            }
        }

        /// <summary>
        /// 根据数字返回如星期一的字符串
        /// </summary>
        public static string GetWeekString1(int iDay)
        {
            // Same 1-to-7 mapping as GetWeekString but reads the localization keys ending in "1";
            // out-of-range numbers likewise return an empty string.
            switch (iDay)
            {
                case 1:
                    return LocalString.Instance.Get("LocalName_Monday1");
                case 2:
                    return LocalString.Instance.Get("LocalName_Tuesday1");
                case 3:
                    return LocalString.Instance.Get("LocalName_Wednesday1");
                case 4:
                    return LocalString.Instance.Get("LocalName_Thursday1");
                case 5:
                    return LocalString.Instance.Get("LocalName_Friday1");
                case 6:
                    return LocalString.Instance.Get("LocalName_Saturday1");
                case 7:
                    return LocalString.Instance.Get("LocalName_Sunday1");
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// 根据总数和单页显示的Item个数求页数
        /// </summary>
        public static int GetPageCount(int count, int count1)
        {
            // Ceiling division of count by the per-page size count1, which must be non-zero or the
            // division throws; 25 items at 10 per page gives 2 with remainder 5, so 3 pages.
            int n = count / count1;
            if (count % count1 != 0)
                n++;

            // An empty list would give zero pages, so the result is raised to one page minimum.
            if (n == 0)
                n++;

            return n;
        }

        public static Color GetShowColor(bool bActive)
        {
            // Active gives opaque white; inactive gives the same white with alpha 0.31.
            if (bActive)
                return new UnityEngine.Color(1, 1, 1, 1);
            else
                return new UnityEngine.Color(1, 1, 1, 0.31f);
        }

        public static System.DateTime GetDateTimeByStamp(uint time)
        {
            // Treats time as seconds since the UTC Unix epoch; the result is converted to the
            // device's local time zone before returning.
            System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            dt = dt.AddSeconds(time);
            return dt.ToLocalTime();
        }

        /// <summary>
        /// Shows the reconnect notice and starts a manual reconnect only when the network reports
        /// it is not connected; otherwise it does nothing.
        /// </summary>
        public static void CheckIfNeedReconnect()
        {
            if (!Client.Instance.Network.IsConnected())
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));
                Client.Instance.Network.ManuallyReconnect();
            }
        }

        /// <summary>
        /// Unlike CheckIfNeedReconnect, this always shows the reconnect notice, even when already
        /// connected, and only the reconnect call itself depends on the connection state.
        /// </summary>
        public static void CheckIfNeedReconnect_1()
        {
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));            
            if(!Client.Instance.Network.IsConnected())
                Client.Instance.Network.ManuallyReconnect();
        }

        #endregion

        #region 信息

        /// <summary>
        /// Produces "owned/needed" colored red when the bag holds fewer than needed and green
        /// otherwise, e.g. 3 owned of 5 gives "[ff0000]3/5[-]".
        /// </summary>
        public static string GetItemCountInfo(int itemID, int needCount)
        {
            int count = RoleBag.Instance.GetItemNum(itemID);

            string stringInfo = string.Format("{0}/{1}", count, needCount);

            if (count < needCount)
                stringInfo = Function.GetColoredString(stringInfo, "ff0000");
            else
                stringInfo = Function.GetColoredString(stringInfo, "00ff00");

            return stringInfo;
        }

        /// <summary>
        /// Fills the list item's icon, quality frame and data from the item table; an unknown
        /// itemID leaves the list item untouched, so a reused slot keeps whatever it showed before.
        /// </summary>
        public static void SetListItemCsvInfo(UICommon.IXUIListItem listItem, int itemID)
        {
            Item item = ItemManager.Instance.GetItem(itemID);
            if (item != null)
            {
                listItem.SetIconTexture(item.Base.IconFile);
                listItem.SetQuality(item.Base.Quality);
                // DataType is set to 1 in the same step that stores the Item object in Data.
                listItem.DataType = 1;
                listItem.Data = item;
            }
        }

        #endregion
	}
}
