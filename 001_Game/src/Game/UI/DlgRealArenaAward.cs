/*
 * Pages through the arena reward tiers four at a time. ShowInfo receives one claimed flag per tier
 * from the server, takes the reward rows from DataRealtimearenarewardManager, resets to page 1 and
 * shows the dialog. OnShow and the left and right buttons redraw through Refresh. RefreshImplement
 * fills each list row with a tier's text, its claimed marker and up to four reward item slots.
 */
using UnityEngine;
using System.Collections.Generic;
using Engine;
using Engine.Utility;
using Engine.Events;
using DataTable;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
	public class DlgRealArenaAward : DlgBase<DlgRealArenaAward, DlgRealArenaAwardBehaviour> 
	{
			
		/// <summary>
		/// Indexed in step with RewardDataList: entry k tells whether tier k has been claimed.
		/// </summary>
		private List< bool> GotRewardList = new List<bool>();
		private List< DataRealtimearenareward> RewardDataList = new List<DataRealtimearenareward>();
		/// <summary>
		/// A 1-based page number, kept between 1 and m_MaxPageIndex by the page buttons.
		/// </summary>
		private int m_PageIndex = 1;
		private int m_MaxPageIndex = 1;
		
		public override string fileName
		{
			get { return "DlgRealArenaAward.UI"; }
		}

		public override void Init()
		{}

		public override void Reset()
		{}

		public override void RegisterEvent()
		{
			uiBehaviour.m_Button_Return.RegisterClickEventHandler( OnButtonCloseClick ) ;//关闭
			uiBehaviour.m_Button_Left.RegisterClickEventHandler( OnButtonLeftClick ) ;//左翻
			uiBehaviour.m_Button_Right.RegisterClickEventHandler( OnButtonRightClick ) ;//右翻
	    }
		
		protected override void OnShow()
		{
			Refresh();
		}
		
		protected override void RefreshImplement ()
		{
			uiBehaviour.m_Label_Page.SetText ( m_PageIndex.ToString () + "/" + m_MaxPageIndex.ToString () ) ;
			
			for ( int i = 0; i < uiBehaviour.m_List_Award.Count; ++i )
			{
				IXUIListItem item = uiBehaviour.m_List_Award.GetItemByIndex ( i ) ;
				// Row i of page p shows tier (p - 1) * 4 + i, so page 2 row 1 is tier 5. Past the
				// end of the table the row gets null and is hidden.
				DataRealtimearenareward data = ( m_PageIndex - 1 ) * 4 + i < RewardDataList.Count ? RewardDataList [ (m_PageIndex - 1) * 4 + i ] : null ;
				
				if ( item != null && data != null)
				{
					item.SetVisible  (true) ;
					item.SetText  ("Label_ArenaAward", data.Text) ;
					IXUIGroup group_ok = item.GetUIObject("Group_Ok") as IXUIGroup;
					if(group_ok != null)
					{
						// Reads the claim flag with the same index as the tier, which requires
						// VecRewardList to have held at least as many entries as the table.
						group_ok.SetVisible( GotRewardList[( m_PageIndex - 1)*4+i] );
					}
					if(item.Lists != null && item.Lists.Count >0 )
					{
						// The four slots of the row's first inner list take ItemID1..ItemID4 with
						// counts ItemNum1..ItemNum4. A slot whose item id does not resolve is
						// hidden. Each filled slot stores DataType 1 with the Item as its Data.
						IXUIListItem list_item0 = item.Lists[0].GetItemByIndex(0);
						Item item1 = ItemManager.Instance.GetItem(data.ItemID1);
						if(item1 != null && list_item0 != null && !string.IsNullOrEmpty(item1.Base.IconFile))
						{
							if(!string.IsNullOrEmpty(item1.Base.IconFile))
							{
								list_item0.SetVisible (true);
								list_item0.SetIconTexture(item1.Base.IconFile);
								list_item0.SetText("Label0_0Num",data.ItemNum1.ToString());
								list_item0.SetQuality(item1.Base.Quality);
								list_item0.DataType = 1;
								list_item0.Data = item1;
							}
						}
						else
						{
							list_item0.SetVisible (false);
						}
						
						IXUIListItem list_item1 = item.Lists[0].GetItemByIndex(1);
						Item item2 = ItemManager.Instance.GetItem(data.ItemID2);
						
						if(item2 != null && list_item1 != null && !string.IsNullOrEmpty(item2.Base.IconFile))
						{
							if(!string.IsNullOrEmpty(item2.Base.IconFile))
							{
								list_item1.SetVisible (true);
								list_item1.SetIconTexture(item2.Base.IconFile);
								list_item1.SetText("Label0_0Num",data.ItemNum2.ToString());
								list_item1.SetQuality(item2.Base.Quality);
								list_item1.DataType = 1;
								list_item1.Data = item2;
							}
						}
						else
						{
							list_item1.SetVisible (false);
						}
						
						IXUIListItem list_item2 = item.Lists[0].GetItemByIndex(2);
						Item item3 = ItemManager.Instance.GetItem(data.ItemID3);
						if(item3 != null && list_item2 != null && !string.IsNullOrEmpty(item3.Base.IconFile))
						{
							if(!string.IsNullOrEmpty(item3.Base.IconFile))
							{
								list_item2.SetVisible (true);
								list_item2.SetIconTexture(item3.Base.IconFile);
								list_item2.SetText("Label0_0Num",data.ItemNum3.ToString());
								list_item2.SetQuality(item3.Base.Quality);
								list_item2.DataType = 1;
								list_item2.Data = item3;
							}
						}
						else
						{
							list_item2.SetVisible (false);
						}
						
						IXUIListItem list_item3 = item.Lists[0].GetItemByIndex(3);
						Item item4 = ItemManager.Instance.GetItem(data.ItemID4);
						if(item4 != null && list_item3 != null && !string.IsNullOrEmpty(item4.Base.IconFile))
						{
							if(!string.IsNullOrEmpty(item4.Base.IconFile))
							{
								list_item3.SetVisible (true);
								list_item3.SetIconTexture(item4.Base.IconFile);
								list_item3.SetText("Label0_0Num",data.ItemNum4.ToString());
								list_item3.SetQuality(item4.Base.Quality);
								list_item3.DataType = 1;
								list_item3.Data = item4;
							}
						}
						else
						{
							list_item3.SetVisible (false);
						}
					}
					
				}
				else
				{
					item.SetVisible ( false ) ;
				}
			}
		}
		
		private bool OnButtonLeftClick( IXUIButton uiButton )
		{
			// Stops at page 1; the click is still reported as handled.
			if ( m_PageIndex - 1 <= 0 )
			{
				return true;
			}
			
			--m_PageIndex;
			
			Refresh();
			
			return true;
		}
		
		private bool OnButtonRightClick( IXUIButton uiButton )
		{
			// Stops at the last page, mirroring the left button.
			if ( m_PageIndex + 1 > m_MaxPageIndex )
			{
				return true;
			}
			
			++m_PageIndex;
			
			Refresh();
			
			return true;
		}
		
		public void ShowInfo (List< byte> VecRewardList)
		{
			GotRewardList.Clear();
			for( int i =0;i < VecRewardList.Count ; i++)
			{
				// A byte of 1 means claimed; every other value reads as not claimed.
				GotRewardList.Add( VecRewardList[i] == 1);
			}
			RewardDataList  = DataRealtimearenarewardManager.Instance.DataList;
			
			m_PageIndex = 1 ;
			
			// Gives the ceiling of Count / 4 with at least one page. 9 tiers give (9 - 1) / 4 = 2,
			// plus 1 is 3 pages. An empty table gives (0 - 1) / 4 = 0 under C#'s truncating
			// division, so it still has 1 page.
			m_MaxPageIndex = Mathf.Max(0, ( RewardDataList.Count - 1)/4 ) +1;
			
			SetVisible ( true );
		}
		
		private bool OnButtonCloseClick( IXUIButton uiButton )
		{
			SetVisible ( false );
			
			return true;
		}
	}
}
