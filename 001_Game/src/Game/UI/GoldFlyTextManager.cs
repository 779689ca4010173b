/*
 * Shows gold gains as fly text, built from the gold colour, the localized gold name, a plus sign
 * and the amount, and sets the gold icon when the entity has a picture. Before any of that it
 * counts the active entries in the shared list, and it skips all setup once that count is over the
 * configured cap.
 */
using Game.UI.UICommon;
using UnityEngine;
using Game.Data;

namespace Game.UI
{
    /// <summary>
    /// 金币飘字
    /// </summary>
    class GoldFlyTextManager : CommonFlyTextManager
    {
        public GoldFlyTextManager(IXUIList uiList)
            : base(uiList)
        {
        }

        protected override void InitFlyText(FlyTextEntity flyText, string strText, Character target)
        {
            // 飘字数量限制
            int iFlyTextsNum = 0;
            // Walks the whole linked list and counts only the active entities, so finished ones
            // still in the list do not count toward the cap.
            var node = m_listFlyText.First;
            while (node != null)
            {
                var nextNode = node.Next;
                if (node.Value.Active)
                {
                    ++iFlyTextsNum;
                }
                node = nextNode;
            }

            // A configured cap of zero turns the limit off.
            if (GameConfig.Instance.MaxGlodFlyNum != 0
                && iFlyTextsNum > GameConfig.Instance.MaxGlodFlyNum)    //这里会导致金币的飘字大于设定大小
            {
                return;
            }

            // The text is decorated before the base call, so the base and the label both receive
            // the full string.
            strText = DlgFlyText.GoldColor + LocalString.Instance.Get("LocalName_Attr_Gold") + "+" + strText;
            base.InitFlyText(flyText, strText, target);
            flyText.Label().SetText(strText);

            if (flyText.Picture != null)
            {
                flyText.Picture.SetTexture(Define.GoldIconFile);
            }
        }
    }
}
