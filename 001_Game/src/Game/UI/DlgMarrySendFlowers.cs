/*
 * Lets the player send flowers to one target. OpenForTarget stores the role ID and name and shows
 * the panel, and OnShow writes the name and resets the count label. The count is chosen through
 * the number-input dialog or the max button, and both reach the label through CalculateNumber.
 * When sending, the count is read back from the label text. If the player holds fewer
 * MONEYBIRD_COMMON items than the count, a box offers the shop. Otherwise a MarryFlowersRequest is
 * sent and the panel closes.
 */
using System;
using Game.UI.UICommon;
using App.Tiles;
using App.Configuration;
using App.Gameplay;
using Flags;

namespace Game.UI
{
/**
 * @brief 送花界面类
 */
public class DlgMarrySendFlowers : DlgBase<DlgMarrySendFlowers,DlgMarrySendFlowersBehaviour>
{
	const int MONEYBIRD_COMMON = 46001;   //现金鸟道具ID
	const int CONST_FLY_ADD_MONEY_COMMON = 45;
    /// <summary>
    /// The upper bound for the input dialog and the max button. It must stay at or below 255,
    /// because the count is sent as a byte.
    /// </summary>
    const int MAX_FLOWRE_NUMBER = 200; //最大的数目

    /// <summary>
    /// Set by OpenForTarget and sent as the request's roleid.
    /// </summary>
    private uint m_uRoleID;

    /// <summary>
    /// 资源名
    /// </summary>
    public override string fileName
    {
        get { return "GameSystem/DlgMarrySendFlower"; }
    }
    public override void Init()
    {

    }
	
	/// <summary>
    /// ui深度
    /// </summary>
    public override int layer
    {
        get
        {
            return -2;
        }
    }
	
	public override void Reset()
    {

    }
	
	/// <summary>
    /// 刷新界面
    /// </summary>
    protected override void OnShow()
    {
        GetBehaviour().m_Label_Name.SetText(m_strName);
        // Each showing resets the count to the default text from DlgMarryDefine, so an earlier
        // choice is not kept between openings.
        GetBehaviour().m_Label_Number.SetText(DlgMarryDefine.kszMarrySendFlowerNum);

        Refresh();
    }
	
	
	public override void RegisterEvent()
	{
		GetBehaviour().m_Button_Send.RegisterClickEventHandler(_OnButtonSendFlowers);
		GetBehaviour().m_Button_Cancel.RegisterClickEventHandler(_OnButtonCancle);
		GetBehaviour().m_Input.RegisterClickEventHandler(_OnButtonNumber);
		GetBehaviour().m_ImageButton_Max.RegisterClickEventHandler(OnMaxClicked);
	}
	
	 protected override void UpdateView()
    {
		
    }

	/**
	 * @brief 点击赠送花
	 * 
	 * @param button XUI回调
	 * 
	 * @return true
	 */
	bool _OnButtonSendFlowers(IXUIButton button)
	{
        string strNumber = GetBehaviour().m_Label_Number.GetText();
        // The count is parsed from the label text with Convert.ToInt32, so the label must hold
        // digits when Send is clicked.
        int iInputNumber = Convert.ToInt32(strNumber);

        //检测现金鸟是否足够
        if (PlayerData2.Current().GetItemCount(MONEYBIRD_COMMON) < iInputNumber)
        {
            string strContent = TextLocalizer.GetInstance().GetText(DlgMarryDefine.kszMarrySendFlowers4);

            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.OpenMessageBox(strContent,string.Empty,OnClickFlyShop);
			return true;
        }
		
		MarryFlowersRequest msg = new MarryFlowersRequest();
		if(null != msg) 
		{
			msg.roleid = m_uRoleID;
			// Counts from the input dialog and the max button fall in the range 1 to 200, which
			// fits the byte field.
			msg.flower_num = (byte)iInputNumber;

			NetworkManager.Instance().GetConnection().SendCommand(msg);

            SetVisible(false);
		}
		return true;
	}
	
	/**
	 * @brief 点击取消按钮<br>
	 * 
	 * @param button XUI回调
	 * 
	 * @return 
	 * - true 返回成功
	 */
	bool _OnButtonCancle(IXUIButton button)
	{
		SetVisible(false);
		
		return true;
	}
	
	bool _OnButtonNumber(IXUIButton button)
	{
        // The input dialog limits the value to between 1 and MAX_FLOWRE_NUMBER and passes the
        // result to CalculateNumber.
        DlgBase<DlgInputNumber, DlgInputNumberBehaviour>.singleton.OpenUI(
            CalculateNumber, 1, MAX_FLOWRE_NUMBER);
		return true;
	}

    void CalculateNumber(uint num)
    {
        // This runs later as a callback from the input dialog, so it skips the label update when
        // the panel is not Prepared.
        if (!this.Prepared)
        {
            return;
        }
        
        GetBehaviour().m_Label_Number.SetText(num.ToString());
    }


    //用现金鸟
    void OnClickFlyShop(Dlg_MessageBox.MessageBoxReturn result, object callbackParams)
    {
        if (Dlg_MessageBox.MessageBoxReturn.Yes == result)
        {
            //购入现金鸟
            DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton.Show(MONEYBIRD_COMMON);
        }

    }

    /// <summary>
    /// Name and target are stored before showing so OnShow displays the new name; if already open and
    /// loaded, the name label is updated directly.
    /// </summary>
    public void OpenForTarget(uint uRoleid,string Name)
    {
        m_uRoleID = uRoleid; 
        m_strName = Name;
        if(!IsVisible())
        {
            SetVisible(true);
        }
        else if (Prepared)
        {
            GetBehaviour().m_Label_Name.SetText(m_strName);
        }
    }

    //最大
    public bool OnMaxClicked(IXUIButton button)
    {
        // Uses the same path as the input dialog, so the label shows 200.
        CalculateNumber(MAX_FLOWRE_NUMBER);
        return true;
    }

    private string m_strName = string.Empty;
}
}
