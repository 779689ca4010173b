/*
 * Serializes an item as a fixed base record followed by a detail record whose concrete class
 * depends on the item type stored in the base. Unlike the tagged messages, these parts are written
 * in fixed order with no tags, so the base must be read first to know which detail follows. decode
 * throws when the bytes it consumed differ from the size the caller passed.
 */
using System;
using System.Runtime.InteropServices;

namespace client.protocol
{
    public class CItemData : Marshal
    {
        public override Marshal clone()
        {
            return new CItemData();
        }

        public override OctetsStream encode(OctetsStream os)
        {
            // The base goes first because its m_wItemType selects which detail follows, both here
            // and in decode.
            os.marshal(this.m_oItemBase);
            switch ((EItemType) this.m_oItemBase.m_wItemType)
            {
                case EItemType.WM_ITEM_TYPE_EQUIP:
                case EItemType.WM_ITEM_TYPE_INVALID:
                case EItemType.WM_ITEM_TYPE_GEM:
                case EItemType.WM_ITEM_TYPE_OTHER:
                case EItemType.WM_ITEM_TYPE_RESTORE:
                case EItemType.WM_ITEM_TYPE_TASK:
                case EItemType.WM_ITEM_TYPE_PET:
                case EItemType.WM_ITEM_TYPE_MATERIAL:
                case EItemType.WM_ITEM_TYPE_PETEQUIP:
                case EItemType.WM_ITEM_TYPE_PETITEM:
                case EItemType.WM_ITEM_TYPE_HOLYEQUIP:
                case EItemType.WM_ITEM_TYPE_HOLYSKILLBOOK:
                    os.marshal(this.m_oItemDetail);
                    break;

                default:
                    // For other types only a zero ushort follows the base; decode's default branch
                    // reads it as a length and skips zero bytes, so both sides stay in step.
                    os.marshal((ushort) 0);
                    break;
            }
            return os;
        }

        public ItemBase m_oItemBase = new ItemBase();
        public Marshal m_oItemDetail;

        public override OctetsStream decode(OctetsStream os, uint uSize)
        {
            int position = os.position();
            os.unmarshal(this.m_oItemBase);
            // Stays null for unrecognized types, which leaves m_oItemDetail holding whatever it
            // held before.
            Marshal detail = null;
            switch ((EItemType) this.m_oItemBase.m_wItemType)
            {
                case EItemType.WM_ITEM_TYPE_EQUIP:
                    detail = new ItemDetail_Equip();
                    break;

                case EItemType.WM_ITEM_TYPE_INVALID:
                    detail = new ItemDetail_Invalid();
                    break;

                case EItemType.WM_ITEM_TYPE_GEM:
                    detail = new ItemDetail_Gem();
                    break;

                case EItemType.WM_ITEM_TYPE_OTHER:
                    detail = new ItemDetail_Other();
                    break;

                case EItemType.WM_ITEM_TYPE_RESTORE:
                    detail = new ItemDetail_Restore();
                    break;

                case EItemType.WM_ITEM_TYPE_TASK:
                    detail = new ItemDetail_Task();
                    break;

                case EItemType.WM_ITEM_TYPE_PET:
                    detail = new ItemDetail_Pet();
                    break;

                case EItemType.WM_ITEM_TYPE_MATERIAL:
                    detail = new ItemDetail_Material();
                    break;

                case EItemType.WM_ITEM_TYPE_PETEQUIP:
                    detail = new ItemDetail_PetEquip();
                    break;

                case EItemType.WM_ITEM_TYPE_PETITEM:
                    detail = new ItemDetail_PetItem();
                    break;

                case EItemType.WM_ITEM_TYPE_HOLYEQUIP:
                    detail = new ItemDetail_HolyEquip();
                    break;

                case EItemType.WM_ITEM_TYPE_HOLYSKILLBOOK:
                    detail = new ItemDetail_HolySkillBook();
                    break;

                default:
                    // Unknown types carry a ushort length followed by that many bytes, which are
                    // skipped.
                    os.pop_data(os.unmarshal_ushort());
                    break;
            }
            if (detail != null)
            {
                this.m_oItemDetail = detail;
                os.unmarshal(this.m_oItemDetail);
            }
            // Example: with uSize 40, a 12-byte base and a 28-byte detail pass; any other total
            // throws, which catches a detail class whose layout does not match the bytes received.
            if ((os.position() - position) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
