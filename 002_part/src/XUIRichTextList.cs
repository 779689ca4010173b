/*
 * Lays out and draws a scrolling list of chat-style rich text. Strings carrying tags such as
 * <color=AARRGGBB>, <colort>, <edge>, <url=...>, <image=...>, <voiceimage=...>, <line=...> and
 * <br> are parsed into elements, wrapped at m_nMaxWidth and grouped into lines kept in
 * m_listChildren. Parse walks each string with one shared UI_TextElement that tags keep changing;
 * ParseText measures text through the child UIRichLabel, splits it at the wrap limit and clones
 * each chunk into the current UI_TextLineElement, which ParseBR commits. Drawing is deferred:
 * changes set hasChanged, then OnUpdate redraws the visible lines from m_nStartLine through the
 * child label and sprite, while m_nY (total content height) drives SetScrollValue, the scroll bar,
 * wheel and drag. Presses are hit-tested line by line so URL and voice-image elements reach the
 * URL handler and other clicks the click handler. Init must run before text is added, since
 * measuring and drawing use the children it finds or creates.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game.UI.UICommon;

[AddComponentMenu("XUI/XUIRichTextList")]
[ExecuteInEditMode]
public class XUIRichTextList : XUIObject, IXUIObject, IXUITextList
{
	/// <summary>
	/// One run of text or one icon with its colors, link data and measured sizes. Parse mutates a
	/// single instance as tags arrive and lines store clones of it, so each stored element keeps
	/// the state it had at the moment it was added.
	/// </summary>
	private class UI_TextElement : ICloneable
	{
		/// <summary>
		/// Colors here and below are packed as 0xAARRGGBB; Draw unpacks them with shifts, so for
		/// example 0x80FF0000 becomes red at half alpha.
		/// </summary>
		private uint DEFAULT_URL_MOUSEON_COLOR = 0xFF88FFFF;
		private uint DEFAULT_URL_COLOR = 0xFF1C86EE;
		/// <summary>
		/// Bit set of UI_TextParseType flags, changed only through the XOR in SetParseType or reset
		/// by ClearParseType.
		/// </summary>
		private uint m_nType = 0;
		private uint m_dwColor = 0xFFFFFFFF;
		private uint m_dwColorTemp = 0xFFFFFFFF;
		private uint m_dwColorEdge = 0xFFFFFFFF;
		private uint m_dwColorLine = 0xFF000000;
		private uint m_dwColorUrl;
		private string m_strImageName = string.Empty;
		private int m_nWidth = 0;
		private int m_nHeight = 0;
		/// <summary>
		/// Width and Height are layout sizes used to advance x and set the line height; the Render
		/// sizes are the measured drawn size used for centering, the link sprite and click data.
		/// </summary>
		private int m_nRenderWidth = 0;
		private int m_nRenderHeight = 0;
		private string m_wText = string.Empty;
		private string m_wUrlText = string.Empty;
		private ulong m_nCallbackId = 0;
		private byte  m_nCallbackType = 0;
		private bool  m_bMouseInUrl = false;
		private uint  m_unPlayerId = 0;
		private uint  m_unCsvId = 0;
		private byte  m_nRaySpeed = 10;
		private byte  m_nLineType = 0;
		private short m_nFlyPostion = 0;
		private short m_nFlytSpeed = 50;
		private int   m_nFlyClipLeft = 0;
		private int   m_nFlyClipRight = 0;
		private bool m_bUseChatFont = false;
		private int m_nAlpha = 255;

		private XUIRichTextList m_uiRichTextList;

		/// <summary>
		/// Position of the last text draw, handed out with URL click data.
		/// </summary>
		private int m_nOffsetX;
		private int m_nOffsetY;

		/// <summary>
		/// Forwarded to DrawText; ParseTag sets it after each tag and ParseText clears it after the
		/// first chunk, so only text straight after a tag carries it.
		/// </summary>
		private bool m_bNew = true;

		public bool m_bShowURL = true;

		public UI_TextElement(XUIRichTextList uiRichTextList)
		{
			m_dwColorUrl = DEFAULT_URL_COLOR;
			m_uiRichTextList = uiRichTextList;
			m_nFlyClipLeft = 0;
			m_nFlyClipRight = 0;
			m_wUrlText = string.Empty;
			m_bNew = true;
		}

		public object Clone()
		{
			// Shallow copy: strings are immutable and the owner reference is shared, so a stored
			// clone is unaffected by later changes to the element Parse keeps mutating.
			return MemberwiseClone();
		}

		public void Draw(int x, int y)
		{
			// Image elements are drawn at font size through the list's sprite child.
			if((m_nType & (uint)UI_TextParseType.UTPT_IMAGE) > 0)
			{
				string strIconName = m_strImageName;
				m_uiRichTextList.DrawSprite(x, y, strIconName, Color.white);
			}
			else if((m_nType & (uint)UI_TextParseType.UTPT_VOICE_IMAGE) > 0)
			{
				string strIconName = m_strImageName;
				Color32 col = Color.white;
				// A pressed voice icon is tinted with the hover color.
				if(m_bMouseInUrl)
				{
					col = new Color32((byte)((DEFAULT_URL_MOUSEON_COLOR >> 16) & 0xFF), (byte)((DEFAULT_URL_MOUSEON_COLOR >> 8) & 0xFF), (byte)(DEFAULT_URL_MOUSEON_COLOR & 0xFF), (byte)((DEFAULT_URL_MOUSEON_COLOR >> 24) & 0xFF));
				}
				int iWidth = GetRenderWidth();
				int iHeight = GetRenderHeight();
				m_uiRichTextList.DrawSprite(x, y, iWidth, iHeight, strIconName, col);
			}
			else
			{
				bool bNew = m_bNew;

				uint dwColor = m_dwColor;
				uint dwColorEdge = m_dwColorEdge;
				string strPrinted = m_wText;

				// URL color rule: a pressed link uses the hover color, callback types 0 and 4 draw
				// white, and any other type keeps the tag color.
				if((m_nType & (uint)UI_TextParseType.UTPT_URL) > 0)
				{
					if(m_bMouseInUrl)
					{
						dwColor = DEFAULT_URL_MOUSEON_COLOR;
					}
					else if( m_nCallbackType == 0 || m_nCallbackType == 4 )
					{
						dwColor = 0xFFFFFFFF;
					}
				}
				else
				{
					// Non-URL text never keeps a pressed state.
					m_bMouseInUrl = false;
				}

				Color32 col = new Color32((byte)((dwColor >> 16) & 0xFF), (byte)((dwColor >> 8) & 0xFF), (byte)(dwColor & 0xFF), (byte)((dwColor >> 24) & 0xFF));
				Color32 colEdge = new Color32((byte)((dwColorEdge >> 16) & 0xFF), (byte)((dwColorEdge >> 8) & 0xFF), (byte)(dwColorEdge & 0xFF), (byte)((dwColorEdge >> 24) & 0xFF));

				// The link background sprite is drawn before the text, 6 units wider and 5 taller
				// than the rendered text.
				if ((m_nType & (uint)UI_TextParseType.UTPT_URL) > 0 && m_bShowURL)
				{
					int width = GetRenderWidth() + 6;
					int height = GetRenderHeight() + 5;
					string iconName = "HPLink";
					m_uiRichTextList.DrawSprite(x, y, width, height, iconName, Color.white);
				}

				m_uiRichTextList.DrawText(x, y, strPrinted, col, colEdge, bNew, m_bMouseInUrl);
				// Only text elements record their drawn position.
				m_nOffsetX = x;
				m_nOffsetY = y;
			}
		}

		public void AddChar(char c)
		{
			m_wText += c;
		}

		private void AddString(string s)
		{
			m_wText += s;
		}

		public void ClearText()
		{
			m_wText = string.Empty;
		}

		/// <summary>
		/// Used on a closing url tag; resets link data and link color to their defaults.
		/// </summary>
		public void ClearUrl()
		{
			m_dwColorUrl = DEFAULT_URL_COLOR;
			m_nCallbackType = 0;
			m_nCallbackId = 0;
			m_unPlayerId = 0;
		}

		public uint GetParseType()			{ return m_nType;}
		public string GetText()				{ return m_wText; }
		public int GetTextLen()				{ return m_wText.Length;}

		public int GetOffsetX()				{ return m_nOffsetX;}
		public int GetOffsetY()				{ return m_nOffsetY;}
		public int GetWidth()				{ return m_nWidth; }
		public int GetRenderWidth()			{ return m_nRenderWidth; }
		public int GetHeight()				{ return m_nHeight; }
		public int GetRenderHeight()		{ return m_nRenderHeight;}
		public string GetImageName()		{ return m_strImageName;}
		public bool GetMouseInUrl()			{ return m_bMouseInUrl;}
		public byte GetCallbackType()		{ return m_nCallbackType;}
		public ulong GetCallbackId()		{ return m_nCallbackId; }
		public uint GetPlayerId()			{ return m_unPlayerId; }
		public uint GetExtId()				{ return m_unCsvId; }
		public string GetUrlText()			{ return m_wUrlText;}
		public uint	GetColor()				{ return m_dwColor;}

        public uint GetColorTemp() { return m_dwColorTemp; }

		/// <summary>
		/// XOR toggle, not OR: applying a flag twice clears it. An opening and a closing tag of the
		/// same kind therefore switch a flag on and off, and Parse toggles UTPT_BR again right
		/// after handling a break.
		/// </summary>
		public void SetParseType(uint t)	{ m_nType ^= t;}
		public void ClearParseType()		{ m_nType = 0; }
		public void SetText(string text)	{ m_wText = text; }
		public void SetWidth(int w)			{ m_nWidth = w; }
		public void SetRenderWidth(int w)	{ m_nRenderWidth = w; }
		public void SetHeight(int h)		{ m_nHeight = h; }
		public void SetRenderHeight(int h)	{ m_nRenderHeight = h;}
		public void SetColor(uint color)	{ m_dwColor = color;}

        public void SetColorTemp(uint color) { m_dwColorTemp = color; }

		public void SetColorEdge(uint color){ m_dwColorEdge = color;}
		public void SetColorLine(uint color){ m_dwColorLine = color; }
		public void SetColorUrl(uint color)	{ m_dwColorUrl = color; }
		public void SetImageName(string strImage)		{ m_strImageName = strImage;}
		public void SetMouseInUrl(bool b)	{ m_bMouseInUrl = b; }
		public void SetCallbackId(ulong onlyid){ m_nCallbackId = onlyid; }
		public void SetPlayerId(uint unPlayerId){ m_unPlayerId = unPlayerId; }
		public void SetCSVId(uint unCSVId){ m_unCsvId = unCSVId; }
		public void SetCallbackType(byte type)	{ m_nCallbackType = type;}
		public void SetUrlText(string text)			{ m_wUrlText = text;}
		public void SetRaySpeed(byte speed) { m_nRaySpeed = speed; }
		public void SetLineType(byte type) { m_nLineType = type; }
		public void SetFlyPostion(short pos) { m_nFlyPostion = pos; }
		public void SetFlySpeed(short speed) { m_nFlytSpeed = speed; }
		public void SetFlyClipLeft(int l) { m_nFlyClipLeft = l; }
		public void SetFlyClipRight(int r) { m_nFlyClipRight = r; }
		public void SetUseChatFont(bool bUseChatFont) { m_bUseChatFont = bUseChatFont; }
		public void SetAlpha(int alpha) { m_nAlpha = alpha; }
		public void SetNew(bool bNew)  { m_bNew = bNew; }
	}

	/// <summary>
	/// One visual line: cloned elements laid out left to right, with the line height taken from its
	/// tallest element.
	/// </summary>
	private class UI_TextLineElement
	{
		private int m_nMaxHeight = 0;
		private bool m_bUseChatFont = false;
		List<UI_TextElement> m_lstElements = new List<UI_TextElement>();
		private XUIRichTextList m_uiRichTextList;

		public UI_TextLineElement(XUIRichTextList uiRichTextList)
		{
			m_nMaxHeight = 0;
			m_bUseChatFont = false;
			m_lstElements = new List<UI_TextElement>();
			m_uiRichTextList = uiRichTextList;
		}

		/// <summary>
		/// Sum of layout widths, so icon spacing and the full remaining width of wrapped chunks are
		/// included.
		/// </summary>
		public float GetWidth()
		{
			float width = 0;
			for(int i=0; i < m_lstElements.Count; i++)
			{
				width += m_lstElements[i].GetWidth();
			}

			return width;
		}

		public void Draw(int x, int y)
		{
			for(int i=0; i < m_lstElements.Count; i++)
			{
				// Icons sit at the line top while text is centered vertically; e.g. a line height
				// of 31 with a text render height of 20 gives an offset of (31 - 20) / 2 = 5.
				if((m_lstElements[i].GetParseType() & (uint)UI_TextParseType.UTPT_IMAGE) > 0 ||
					(m_lstElements[i].GetParseType() & (uint)UI_TextParseType.UTPT_VOICE_IMAGE) > 0)
				{
					m_lstElements[i].Draw(x, y);
				}
				else
				{
					m_lstElements[i].Draw(x, y + (GetMaxHeight() - m_lstElements[i].GetRenderHeight())/2);
				}

				// Advance by layout width, not render width, matching how Parse moved m_nX.
				x += m_lstElements[i].GetWidth();
			}
		}

		public void Clear()
		{
			m_lstElements.Clear();
			m_nMaxHeight = 0;
		}

		/// <summary>
		/// Stamps the line's chat-font setting on the caller's element, then stores a clone, so the
		/// caller can keep mutating its own element for the next chunk.
		/// </summary>
		public void AddElement(ref UI_TextElement e)
		{
			e.SetUseChatFont(m_bUseChatFont);
			UI_TextElement eCopy = e.Clone() as UI_TextElement;
			m_lstElements.Add(eCopy);
			if(e.GetHeight() > m_nMaxHeight)
			{
				m_nMaxHeight = e.GetHeight();
			}
		}

		public int GetMaxHeight() { return m_nMaxHeight; }

		// The line's text, its elements' texts in order.
		public string GetText()
		{
			string text = string.Empty;
			for(int i=0; i < m_lstElements.Count; i++)
			{
				text += m_lstElements[i].GetText();
			}
			return text;
		}

		public int GetChildSize() { return m_lstElements.Count; }

		public void ClearMouseInUrlLine()
		{
			for(int i=0; i < m_lstElements.Count; i++)
			{
				m_lstElements[i].SetMouseInUrl(false);
			}
		}

		/// <summary>
		/// Hit test by cumulative right edges: widths 40 and 60 with x = 50 select the second
		/// element, since 40 is not greater than 50 but 100 is. Only URL and voice-image hits are
		/// marked pressed and request a redraw; any hit is returned.
		/// </summary>
		public bool MouseDown(int x, out UI_TextElement e)
		{
			e = null;
			int lastWidth = 0;
			for(int i=0; i < m_lstElements.Count; i++)
			{
				lastWidth += m_lstElements[i].GetWidth();
				if(lastWidth > x)
				{
					if((m_lstElements[i].GetParseType() & (uint)UI_TextParseType.UTPT_URL) > 0 ||
						(m_lstElements[i].GetParseType() & (uint)UI_TextParseType.UTPT_VOICE_IMAGE) > 0)
					{
						m_lstElements[i].SetMouseInUrl(true);
						m_uiRichTextList.hasChanged = true;
					}

					e = m_lstElements[i];
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Same hit test as MouseDown, without marking anything or requesting a redraw.
		/// </summary>
		public bool MouseUp(int x, out UI_TextElement e)
		{
			e = null;
			int lastWidth = 0;
			for(int i=0; i < m_lstElements.Count; i++)
			{
				lastWidth += m_lstElements[i].GetWidth();
				if(lastWidth > x)
				{
					e = m_lstElements[i];
					return true;
				}
			}

			return false;
		}

		public bool DealRelationUrl(ref UI_TextElement e, bool bNext)
		{
			return false;
		}

		public void SetUseChatFont(bool bUseChatFont)
		{
			m_bUseChatFont = bUseChatFont;
			foreach(UI_TextElement it in m_lstElements)
			{
				it.SetUseChatFont(bUseChatFont);
			}
		}
		public void SetAlpha(int alpha)
		{
			for (int i = 0; i < m_lstElements.Count; i++)
			{
				m_lstElements[i].SetAlpha(alpha);
			}
		}
	}

    public enum Effect
    {
        None,
        Shadow,
        Outline,
    }
	/// <summary>
	/// Bounds on the index of '&gt;' within a tag: ParseTag rejects positions over 128 or under 3,
	/// so the shortest accepted tag is four characters, such as &lt;br&gt;.
	/// </summary>
	const uint UI_TEXT_MAX_MARK_LENGTH  =   128;
	const uint UI_TEXT_MIN_MARK_LENGTH  =   4;

    public string mText = string.Empty;
	/// <summary>
	/// Flags held in UI_TextElement.m_nType; several may be set at once, such as URL together with
	/// COLOR.
	/// </summary>
	private enum UI_TextParseType
	{
		UTPT_IMAGE       =      (1<<0),
		UTPT_COLOR       =      (1<<1),
		UTPT_COLORTEMP	 =      (1<<2),
		UTPT_COLOREDGE	 =      (1<<3),
		UTPT_URL         =      (1<<4),
		UTPT_BR          =      (1<<5),
		UTPT_ALIGN       =      (1<<6),
		UTPT_LINE        =      (1<<7),
		UTPT_VOICE_IMAGE =	    (1<<8),
	};

	private enum UI_TextExParseLine
	{
		UTEPL_under      =       0,
		UTEPL_mid        =       1,
		UTEPL_upper      =       2,
	}

	public UIFont  mFont;
	public UIAtlas mAtlas;
	/// <summary>
	/// View size in local units: text wraps at m_nMaxWidth minus m_nSpaceX, and drawing and
	/// scrolling are bounded by m_nMaxHeight.
	/// </summary>
	public int	m_nMaxWidth;
	public int	m_nMaxHeight;
	public bool		m_bShowURL = true;
	public UIScrollBar m_verticalScrollBar;

	public UIRichLabel  m_uiRichLabel;
	public UIRichSprite m_uiRichSprite;

	/// <summary>
	/// Committed lines, oldest first, capped at m_nMaxChildren by AddLine.
	/// </summary>
	private List<UI_TextLineElement> m_listChildren = new List<UI_TextLineElement>();

	private bool	m_hasChanged  = false;
	/// <summary>
	/// Line being filled by Parse; ParseBR moves it into m_listChildren and starts a new one.
	/// </summary>
	UI_TextLineElement m_CurLine;
	/// <summary>
	/// First visible line, paired with m_nStartY, the content y of that line's top.
	/// </summary>
	int		m_nStartLine;
	uint	m_PageLogicHeight;
	/// <summary>
	/// m_nX is where the next element goes on m_CurLine; m_nY is the content height so far,
	/// starting at the top margin m_nSpaceY.
	/// </summary>
	int		m_nX;
	int		m_nY;
    int     m_nStartY;
	/// <summary>
	/// Left and right margin for wrapping, and the extra height added to every element.
	/// </summary>
	int		m_nSpaceX;
	int		m_nSpaceY;
	bool	m_bAutoScroll;
	int		m_nMaxChildren;

	private UrlClickEventHandler m_urlClickEventHandler = null;
	private TextListClickEventHandler m_ClickEventHandler = null;

	private bool	m_bUseChatFont = false;
	private string m_strSaveText;

	private bool m_bSupportScrollWheel = true;
	private bool m_bSelected;
	private int m_nScrollValue;
	private bool m_bUrlClicked;
	/// <summary>
	/// Time of the last manual scroll; AddText auto-scrolls only when more than 15 s have passed.
	/// The start value -15.1 makes the check pass from time 0, since 0 - (-15.1) = 15.1 &gt; 15.
	/// </summary>
	private float m_fSetScrollTime = -15.1f;


    public XUIRichTextList()
    {
		m_nSpaceX = 1;
		m_nSpaceY = 3;
		m_nX = 1;
		m_nY = 3;
		m_nStartY = 0;
		m_nStartLine = 0;
		m_bAutoScroll = true;
		m_urlClickEventHandler = null;
		m_nMaxChildren = 300;
		m_bUseChatFont = false;
		m_CurLine = new UI_TextLineElement(this);
	}

	static bool bInitialized = false;

	public UIRichLabel richLabel
	{
		get { return m_uiRichLabel; }
	}

	public UIRichSprite richSprite
	{
		get { return m_uiRichSprite; }
	}

	public bool hasChanged
	{
		get{ return m_hasChanged; }
		set{ m_hasChanged = value; }
	}

	public void RegisterUrlClickEventHandler(UrlClickEventHandler eventHandler)
	{
		m_urlClickEventHandler = eventHandler;
	}

	public void RegisterClickEventHandler(TextListClickEventHandler eventHandler)
	{
		m_ClickEventHandler = eventHandler;
	}

	/// <summary>
	/// Press comes before click, so m_bUrlClicked set by OnUrlClick suppresses the general handler
	/// for this one click; the flag is reset on every click.
	/// </summary>
	private void OnClick()
	{
		if(!m_bUrlClicked && m_ClickEventHandler != null)
		{
			m_ClickEventHandler.Invoke(this);
		}

		m_bUrlClicked = false;
	}

	protected override void OnPress(bool bPressed)
	{
		base.OnPress(bPressed);

		if (UICamera.currentTouch == null)
		{
			Debug.LogError("null == UICamera.currentTouch");

		}

		// Release clears every pressed URL state and forces a redraw to remove the highlight.
		if(bPressed)
		{
			OnPress(UICamera.currentTouch.pos, bPressed);
		}
		else
		{
			ClearAllMouseInUrlLine();
			hasChanged = true;
		}
	}

	/// <summary>
	/// Maps the touch into local space: screen to clamped viewport, to world through the UI camera,
	/// to this transform. y is negated because lines run downward from the origin, and linePtr only
	/// sums lines from m_nStartLine, matching what Draw shows.
	/// </summary>
	private void OnPress(Vector2 pos, bool bPressed)
	{
		int linePtr = 0;
		Vector3 v = new Vector3();
		v.x = Mathf.Clamp01(pos.x / Screen.width);
		v.y = Mathf.Clamp01(pos.y / Screen.height);

		Vector3 worldV = UICamera.currentCamera.ViewportToWorldPoint(v);
		Vector3 localV = transform.InverseTransformPoint(worldV);
		int x = Mathf.RoundToInt(localV.x);
		int y = -Mathf.RoundToInt(localV.y);

		for (int i = 0, imax = m_listChildren.Count; i < imax; ++i)
		{
			UI_TextLineElement line = m_listChildren[i];
			if (i < m_nStartLine)
				continue;
			if (linePtr < y && y < linePtr + m_listChildren[i].GetMaxHeight())
			{
				UI_TextElement e = null;
				m_listChildren[i].MouseDown(x, out e);
				if (e != null)
				{
					if ((e.GetParseType() & (uint)UI_TextParseType.UTPT_URL) > 0 )
					{
						OnUrlClick(e);
					}
					if ((e.GetParseType() & (uint)UI_TextParseType.UTPT_VOICE_IMAGE) > 0)
					{
						OnUrlClick(e);
					}
				}
			}
			linePtr += m_listChildren[i].GetMaxHeight();
		}
	}

	/// <summary>
	/// Packs the element's link data for the handler; a true return consumes the click.
	/// </summary>
	private void OnUrlClick(UI_TextElement e)
	{
		UrlData data	= new UrlData();
		data.type		= e.GetCallbackType();
		data.nOnlyId	= e.GetCallbackId();
		data.unPlayerId = e.GetPlayerId();
		data.strUrlText = e.GetUrlText();
		data.nOffsetX	= e.GetOffsetX();
		data.nOffsetY	= e.GetOffsetY();
		data.nWidth		= e.GetRenderWidth();
		data.nHeight	= e.GetRenderHeight();
		data.unExtID =	e.GetExtId();
		if(m_urlClickEventHandler != null &&
			m_urlClickEventHandler.Invoke(this, data))
		{
			m_bUrlClicked = true;
			//本次点击已经被XUI处理 不用再往系统发送bPressed False和Click通知
			XUITool.IsEventProcessed = true;
		}
	}

	/// <summary>
	/// Finds or creates the child label and sprite that do the actual drawing, placing new children
	/// on this object's layer with an identity local transform, and links both back to this list.
	/// </summary>
	public override void Init()
	{
		base.Init();
		m_uiRichLabel = GetComponentInChildren<UIRichLabel>();
		m_uiRichSprite = GetComponentInChildren<UIRichSprite>();
		if(null == m_uiRichLabel)
		{
			GameObject go = new GameObject("RichLabel");
			go.layer = gameObject.layer;
			Transform t = go.transform;
			t.parent = transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			m_uiRichLabel = go.AddComponent<UIRichLabel>();
		}
		if(null == m_uiRichSprite)
		{
			GameObject go = new GameObject("RichSprite");
			go.layer = gameObject.layer;
			Transform t = go.transform;
			t.parent = transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			m_uiRichSprite = go.AddComponent<UIRichSprite>();
		}
		m_uiRichLabel.m_parentRichTextList = this;
		m_uiRichSprite.m_parentRichTextList = this;

		if(null != mAtlas)
		{
			m_uiRichSprite.atlas = mAtlas;
		}
		if(null != mFont)
		{
			m_uiRichLabel.font = mFont;
		}

		if(null != m_verticalScrollBar)
		{
			m_verticalScrollBar.onChange = OnScrollBarChange;
		}
	}

	protected override void OnStart()
	{
		base.OnStart();
		UpdateScrollBar();
	}

	/// <summary>
	/// Redraw happens here at most once a frame; clearing the flag first means any number of
	/// changes within a frame cost one redraw.
	/// </summary>
	protected override void OnUpdate()
	{
		base.OnUpdate();

		if(!bInitialized)
		{
			bInitialized = true;
		}
		if(m_hasChanged)
		{
			m_hasChanged = false;
			Draw();
		}
	}

	/// <summary>
	/// Resets scroll and the layout cursor to the margins, then empties the lines and both drawing
	/// children.
	/// </summary>
	public void Clear()
	{
        m_nStartY = 0;
		m_nStartLine = 0;

		SetScrollValue(m_nStartY);
		m_nX = m_nSpaceX;
		m_nY = m_nSpaceY;
		m_CurLine.Clear();
		m_listChildren.Clear();
		m_uiRichLabel.Clear();
		m_uiRichSprite.Clear();
		hasChanged = true;
	}

    public void ResetScroll()
    {
    }
	public void Add(string text)
	{
        AddText(text);
	}
    public float GetShowWidth()
    {
		float width = 0;
		for(int i=0; i < m_listChildren.Count; i++)
		{
			width += m_listChildren[i].GetWidth();
		}
		return width;
    }
    /// <summary>
    /// The leading &lt;br&gt; ends the current line before this text, so each call starts a new
    /// line; null is ignored.
    /// </summary>
    public void AddLine(string text)
    {
        if (text == null)
        {
            return;
        }

        text = "<br>" + text;

        AddText(text);
    }

	/// <summary>
	/// Empty text is ignored. After parsing, the view jumps to the bottom if auto-scroll is on and
	/// there has been no manual scroll in the last 15 s.
	/// </summary>
	public void AddText(string text)
	{
		if(text.Length <= 0)
		{
			return;
		}

		Parse(text);

		if(m_bAutoScroll)
		{
			if (Time.time - m_fSetScrollTime > 15)
			{
				GotoLastLine();
			}
		}
		m_hasChanged = true;
	}

	/// <summary>
	/// At the cap the oldest line is dropped and its height removed from m_nY. With auto-scroll off
	/// the start moves back one line so the view keeps showing the same lines; with it on, the view
	/// jumps to the bottom.
	/// </summary>
	private void AddLine(ref UI_TextLineElement line)
	{
		if(m_listChildren.Count >= m_nMaxChildren)
		{
			m_nY -= m_listChildren[0].GetMaxHeight();
			m_listChildren.RemoveAt(0);

			if(!m_bAutoScroll)
			{
				if(m_nStartLine > 0)
				{
					m_nStartY -= GetChildMaxHeight(m_nStartLine);
					--m_nStartLine;
					SetScrollValue(m_nStartY);
				}
			}
			else
			{
				GotoLastLine();
			}
		}
		m_listChildren.Add(line);
	}

	/// <summary>
	/// Rebuilds all geometry from scratch: both children are cleared, and lines from m_nStartLine
	/// are drawn downward until the next one would pass m_nMaxHeight + 1.
	/// </summary>
	public void Draw()
	{
		m_uiRichLabel.Clear();
		m_uiRichSprite.Clear();
		{
			int x = 0;
			int y = 0;
			for(int i=0; i < m_listChildren.Count; i++)
			{
                if (y + m_listChildren[i].GetMaxHeight() > m_nMaxHeight + 1)
                {
                    break;
                }
                if(i >= m_nStartLine)
				{
					m_listChildren[i].Draw(x, y);
                    y += m_listChildren[i].GetMaxHeight();
				}
			}
		}
	}

	public void DrawText(int x, int y,string processedText, Color col, Color coledge, bool bClearColor,bool bInUrl)
	{
		if(null == m_uiRichLabel)
		{
			return;
		}
		m_uiRichLabel.Draw(x,y,processedText, col, coledge, bClearColor, bInUrl);
	}

	public void DrawSprite(int x, int y, string strIconSprite, Color color)
	{
		if(null == m_uiRichSprite)
		{
			return;
		}
		m_uiRichSprite.Draw(x,y,strIconSprite,mFont.size, color);
	}

	public void DrawSprite(int x, int y, int nWidth, int nHeight, string strIconSprite, Color color)
	{
		if(null == m_uiRichSprite)
		{
			return;
		}
		m_uiRichSprite.Draw(x,y,nWidth, nHeight, strIconSprite, color);
	}

	public void DrawLine(int x, int y, int length, Color color)
	{
		if(null == m_uiRichSprite)
		{
			return;
		}
		m_uiRichSprite.DrawLine(x, y, length, color);
	}

	public int GetMaxChildren()
	{
		return m_nMaxChildren;
	}

	public void GotoLastLine()
	{
        int total = 0;
        for (int i = m_listChildren.Count - 1; i >= 0; --i)
        {
            if (total + m_listChildren[i].GetMaxHeight() > GetHeight())
            {
                m_nStartLine = i + 1;
                m_nStartY = GetPreChildrenMaxHeight(i + 1);
                break;
            }
            total += m_listChildren[i].GetMaxHeight();
        }

		SetScrollValue(m_nStartY);
		m_hasChanged = true;
	}

	public void GotoFirstLine()
	{
        m_nStartLine = 0;
        m_nStartY = 0;
        SetScrollValue(m_nStartY);
		m_hasChanged = true;
	}

	public void SetAutoScroll(bool bAuto)
	{
		m_bAutoScroll = bAuto;
	}

	/// <summary>
	/// True when the lines from m_nStartLine down fit within the view height.
	/// </summary>
	public bool IsBottom()
	{
		int sumHeight = 0;
        for (int i = m_nStartLine; i < m_listChildren.Count; ++i)
        {
            sumHeight += m_listChildren[i].GetMaxHeight();
        }

        if (sumHeight > GetHeight())
        {
            return false;
        }

        return true;
    }

    private void UpdataScrollbarMaxValue()
    {
    }
	public int GetLineNum()
	{
		return m_listChildren.Count;
	}

	// The text of the lines kept, one a line (also where no font draws them, as in a development-mode placeholder).
	public string GetText()
	{
		List<string> lines = new List<string>();
		for(int i=0; i < m_listChildren.Count; i++)
		{
			string text = m_listChildren[i].GetText();
			if(text.Length > 0)
			{
				lines.Add(text);
			}
		}
		return string.Join("\n", lines.ToArray());
	}

	public void SetUseChatFont(bool bUseChatFont)
	{
		m_bUseChatFont = bUseChatFont;
		m_CurLine.SetUseChatFont(bUseChatFont);
	}

	public void SetAlpha(int alpha)
	{

	}

    /// <summary>
    /// Newlines become spaces, so only &lt;br&gt; breaks lines. A fresh element per call means
    /// colors and links never carry into the next AddText. Plain characters are buffered in the
    /// element and flushed through ParseText before each '&lt;' and at the end, and a partly filled
    /// line is committed at the end.
    /// </summary>
    protected void Parse(string text)
    {
        if (text.Length <= 0)
        {
            return;
        }

        text = text.Replace('\n', ' ');

		UI_TextElement ele = new UI_TextElement(this);
		ele.m_bShowURL = m_bShowURL;
		for (int i = 0; i < text.Length; ++i)
		{
			if (text[i] == '<')
			{
				if (ele.GetTextLen() > 0)
				{
					ParseText(ref ele);
					ele.ClearText();
				}
				// ParseTag returns the index of '>' in the substring; adding it here plus the
				// loop's ++i resumes right after the tag.
				i += ParseTag(text.Substring(i), ref ele);
				// ParseTag toggled the br flag on; committing the line and then toggling it again
				// leaves it off for later text.
				if((ele.GetParseType() & (uint)UI_TextParseType.UTPT_BR) > 0)
				{
					ParseBR();
					ele.SetParseType((uint)UI_TextParseType.UTPT_BR);
				}
			}
			else
			{
				ele.AddChar(text[i]);
			}
		}

		if (ele.GetTextLen() > 0)
		{
			ParseText(ref ele);
			ele.ClearText();
		}

		if (m_CurLine.GetChildSize() > 0)
		{
			ParseBR();
		}
    }

	/// <summary>
	/// Order matters: the committed line's height is added to m_nY before m_CurLine is replaced.
	/// </summary>
	protected void ParseBR()
	{
		AddLine(ref m_CurLine);
		m_nX = m_nSpaceX;
		{
            m_nY += m_CurLine.GetMaxHeight();
		}
		m_CurLine = new UI_TextLineElement(this);
	}

	/// <summary>
	/// Lays out the element's buffered text, wrapping at m_nMaxWidth - m_nSpaceX. A URL first
	/// records its whole text for click data.
	/// </summary>
	void ParseText(ref UI_TextElement e)
	{
		string text = e.GetText();
		int ptr = 0;
		int endPtr = 0;

		if((e.GetParseType() & (uint)UI_TextParseType.UTPT_URL) > 0)
		{
			e.SetUrlText(text);
		}
		
		int bNewLine = 0;

		while(ptr < text.Length)
		{
			string left = text.Substring(ptr, text.Length - ptr);
			Vector2 size = m_uiRichLabel.CalculatePrintedSize(left);
			int width = (int)size.x;

			// Example: width 200, margin 1, m_nX 150 and a rest measuring 80 give 230 > 199, so
			// the label is asked how many characters fit in 49.
			if (m_nX + width > GetWidth() - m_nSpaceX)
			{
				endPtr = m_uiRichLabel.GetIndexForFixedLength(left, GetWidth() - m_nSpaceX - m_nX);
				// If nothing fits, or a URL overflows for the first time, the line is ended and
				// the same rest retried from the left margin, so a URL moves to a new line once
				// before being split.
				if (endPtr <= 0 || (((e.GetParseType() & (uint)UI_TextParseType.UTPT_URL) > 0) && bNewLine < 1))
				{
					if((e.GetParseType() & (uint)UI_TextParseType.UTPT_URL) > 0)
					{
						bNewLine++;
					}
					ParseBR();
					continue;
				}
				string sub = left.Substring(0, endPtr);
				size = m_uiRichLabel.CalculatePrintedSize(sub);
				e.SetText(sub);
				// A wrapped chunk's layout width is the whole remaining space, so the line reaches
				// the wrap limit.
				e.SetWidth(GetWidth() - m_nSpaceX - m_nX);
				e.SetRenderWidth((int)size.x);
				e.SetHeight((int)(size.y + m_nSpaceY));
				e.SetRenderHeight((int)size.y);
				m_CurLine.AddElement(ref e);
				ParseBR();
			}
			else
			{
				endPtr = left.Length;
				string normal = left;
				e.SetText(left);
				e.SetWidth(width);
				e.SetRenderWidth(width);
				e.SetHeight((int)(size.y + m_nSpaceY));
				e.SetRenderHeight((int)size.y);
				m_CurLine.AddElement(ref e);
				m_nX += width;
			}
			// Chunks after the first no longer carry the new flag.
			e.SetNew(false);
			ptr += endPtr;
		}
	}

	/// <summary>
	/// Reads one tag from text starting at '&lt;' and applies it to e. Attributes use tag=value,
	/// e.g. &lt;color=FF00FF00&gt; gives tag color and param FF00FF00; a leading '/' marks a
	/// closing tag, and tag names are case-insensitive. Short, unterminated or over-long tags
	/// return early, leaving e unchanged.
	/// </summary>
	int ParseTag(string text, ref UI_TextElement e)
	{
		int pos = 1;
		int rePos = text.IndexOf('>');
		if (text.Length < 4)
		{
			return pos;
		}

		if (rePos == -1 || rePos > UI_TEXT_MAX_MARK_LENGTH || rePos < UI_TEXT_MIN_MARK_LENGTH - 1)
		{
			return pos;
		}

		bool isPairedTag = false;
		
		char ch = text[1];
		if (ch == '/')
		{
			isPairedTag = true;
			++pos;
		}

		string tag = "";
		string param = "";

		int posEnd = text.IndexOf(">", pos);

		int posAttrSign = text.IndexOf("=", pos);
		if (posEnd == -1)
		{
			return pos;
		}

		if (posAttrSign != -1 && posAttrSign + 1 < posEnd && posAttrSign > pos)
		{
			param = text.Substring(posAttrSign + 1, posEnd - (posAttrSign + 1));
			tag = text.Substring(pos, posAttrSign - pos);
		}
		else
		{
			tag = text.Substring(pos, posEnd - pos);
		}

		pos = posEnd;

		uint type_add = 0;

		tag = tag.ToLower();

		// Voice and plain images lay themselves out at once and return before the flag toggle and
		// new flag at the end; a closing voiceimage tag does nothing.
		if(tag == "voiceimage")
		{
			if(!isPairedTag)
			{
				e.SetImageName( "Take_Talk" );
				try
				{
					if(param.Length >= 1)
					{
						UInt64 id = Convert.ToUInt64(param);
						e.SetCallbackId(id);
					}
				}
				catch (Exception excep)
				{
					Debug.Log(excep.ToString());
				}
				ParseVoiceImage(ref e);
			}
			return pos;
		}
		else if(tag == "image")
		{
			e.SetImageName(param);
			ParseImage(ref e);
			return pos;
		}
		else if (tag == "color")
		{
			uint dwColor = 0;

			if (param.Length > 0)
			{
				try
				{
					// Hex ARGB; a bad value is logged and the color is set to 0.
					dwColor = Convert.ToUInt32(param, 16);
				}
				catch (Exception excep)
				{
					Debug.Log(excep.ToString());
				}
			}

			e.SetColor(dwColor);

			type_add = (uint)UI_TextParseType.UTPT_COLOR;
		}
        else if (tag == "colort")
        {
            uint dwColor = 0;

            if (param.Length > 0)
            {
                try
                {
                    dwColor = Convert.ToUInt32(param, 16);
                }
                catch (Exception excep)
                {
                    Debug.Log(excep.ToString());
                }
            }
            // Colort saves the current color on open and restores it on close, giving a temporary
            // color inside other colored text.
            if (isPairedTag)
            {
                e.SetColor(e.GetColorTemp());
            }
            else
            {
                e.SetColorTemp(e.GetColor());
                e.SetColor(dwColor);
            }
 
            type_add = (uint)UI_TextParseType.UTPT_COLOR;
        }
        else if (tag == "edge")
        {
            uint dwColor = 0;

            if (param.Length > 0)
            {
                try
                {
                    dwColor = Convert.ToUInt32(param, 16);
                }
                catch (Exception excep)
                {
                    Debug.Log(excep.ToString());
                }
            }

            e.SetColorEdge(dwColor);

            type_add = (uint)UI_TextParseType.UTPT_COLOREDGE;
        }
		else if (tag == "url")
		{
			type_add = (uint)UI_TextParseType.UTPT_URL;
			// url toggles the URL flag on both open and close; the close also resets link data
			// through ClearUrl.
			if(isPairedTag)
			{
				e.ClearUrl();
			}
			if(param.Length >= 1)
			{
				// Param is a one-digit callback type followed by a value. Types 2 and 3 take
				// player:id[:ext], type 8 takes id:player, and others a plain id; e.g. 31001:55
				// gives type 3, player 1001, id 55. A failing conversion is logged, keeping what
				// was parsed before it, with type 9 if the digit itself fails.
				string sType = param.Substring(0, 1);
				string sValue = param.Substring(1, param.Length - 1);
				byte type = 9;
				ulong id= 0;
				uint playerid = 0;
				uint extid = 0;

				try
				{
					type = Convert.ToByte(sType);
					if(sValue.Length > 0)
					{
						if(type == 3 || type == 2)
						{
							string[] sArray = sValue.Split(':');
							if(sArray.Length > 1)
							{
								playerid =  Convert.ToUInt32(sArray[0]);
								id	=	Convert.ToUInt64(sArray[1]);
								if(sArray.Length > 2)
								{
									extid =	Convert.ToUInt32(sArray[2]);
								}
							}
						}
						else if(type == 8)
						{
							string[] sArray = sValue.Split(':');
							if(sArray.Length > 1)
							{
								id = Convert.ToUInt64(sArray[0]);
								playerid = Convert.ToUInt32(sArray[1]);
							}
						}
						else
						{
							id = Convert.ToUInt64(sValue);
						}
					}
				}
				catch (Exception excep)
				{
					Debug.Log(excep.ToString());
				}
				e.SetCallbackType(type);
				e.SetCallbackId(id);
				e.SetPlayerId(playerid);
				e.SetCSVId(extid);
			}
		}
        else if (tag == "br")
        {
            type_add = (uint)UI_TextParseType.UTPT_BR;
        }
        else if (tag == "align")
        {
            type_add = (uint)UI_TextParseType.UTPT_ALIGN;
        }
        else if (tag == "line")
        {
			type_add = (uint)UI_TextParseType.UTPT_LINE;

			// Param is a one-digit line type followed by an optional hex color.
			if(param.Length >= 1)
			{
				string sType = param.Substring(0, 1);
				string sColor = param.Substring(1, param.Length - 1);
				byte type = 0;
				uint dwColor = 0;

				try
				{
					type = Convert.ToByte(sType);
				}
				catch (Exception excep)
				{
					Debug.Log(excep.ToString());
				}

				e.SetLineType(type);

				if(sColor.Length > 0)
				{
					try
					{
						dwColor = Convert.ToUInt32(sColor, 16);
					}
					catch (Exception excep)
					{
						Debug.Log(excep.ToString());
					}
					e.SetColorLine(dwColor);
				}
			}
        }


        // Toggle, so a closing tag of the same kind switches the flag back off.
        e.SetParseType(type_add);
		e.SetNew(true);
        return pos;

    }

	/// <summary>
	/// 语音消息图片解析
	/// </summary>
	void ParseVoiceImage(ref UI_TextElement e)
	{
		// The icon is 2.2 by 1.4 font sizes, e.g. font 20 gives 44 by 28, or 45 by 31 after
		// spacing. It wraps first if it would overflow, gets callback type 7 so clicks report it,
		// and finally every flag is cleared from the shared element, including any url flag set
		// earlier.
		string image = e.GetImageName();
		e.SetParseType((uint)UI_TextParseType.UTPT_VOICE_IMAGE);

		if(null == image || image.Length == 0)
		{
			ParseText(ref e);
		}
		else
		{
			Vector2 size = new Vector2(mFont.size, mFont.size);
			int width = (int)(size.x * 2.2);
			int height = (int)(size.y * 1.4);
			if(m_nX + width > GetWidth() - m_nSpaceX)
			{
				ParseBR();
			}

			e.ClearText();
			e.SetWidth(width + m_nSpaceX);
			e.SetRenderWidth(width);
			e.SetHeight(height + m_nSpaceY);
			e.SetRenderHeight(height);
			e.SetCallbackType(7);
			m_CurLine.AddElement(ref e);
			m_nX += width + m_nSpaceX;
		}
		e.ClearParseType();
	}

	void ParseImage(ref UI_TextElement e)
	{
		// Sets the image flag, lays out one font-sized square (wrapping first if needed), then the
		// second toggle at the end switches the flag off so later text is not treated as an image.
		e.SetParseType((uint)UI_TextParseType.UTPT_IMAGE);
		string image = e.GetImageName();
		if(null == image || image.Length == 0)
		{
			ParseText(ref e);
		}
		else
		{
			// Without a font (a development-mode placeholder) an image measures zero, as its text does.
			Vector2 size = null != mFont ? new Vector2(mFont.size, mFont.size) : Vector2.zero;
			int width = (int)size.x;
			int height = (int)size.y;
			if(m_nX + width > GetWidth() - m_nSpaceX)
			{
				ParseBR();
			}

			e.ClearText();
			e.SetWidth(width + m_nSpaceX);
			e.SetRenderWidth(width);
			e.SetHeight(height + m_nSpaceY);
			e.SetRenderHeight(height);
			m_CurLine.AddElement(ref e);
			m_nX += width + m_nSpaceX;
		}
	   e.SetParseType((uint)UI_TextParseType.UTPT_IMAGE);
	}

	/// <summary>
	/// Height of the line at index, or 0 when index is out of range.
	/// </summary>
	int GetChildMaxHeight(int index)
	{
		int height = 0;
		if (index >= m_listChildren.Count)
		{
			return height;
		}
		for (int i = 0; i < m_listChildren.Count; ++i)
		{
			if (i == index)
				return m_listChildren[i].GetMaxHeight();
		}
		return height;
	}

	/// <summary>
	/// Sum of heights of the lines before index, which is the content y of that line's top; 0 for
	/// an index at or past the end.
	/// </summary>
	int GetPreChildrenMaxHeight(int index)
	{
		int height = 0;
		if (index >= m_listChildren.Count)
		{
			return height;
		}
		for (int i = 0; i < m_listChildren.Count; ++i)
		{
			if (i < index)
				height += m_listChildren[i].GetMaxHeight();
		}
		return height;
	}

	/// <summary>
	/// Sum of heights from index to the last line; 0 when index is out of range.
	/// </summary>
	protected int GetLastChildrenMaxHeight(int index)
	{
		int height = 0;
		if (index >= m_listChildren.Count || index < 0 )
		{
			return height;
		}
		for (int i = m_listChildren.Count-1; i >= index; --i)
		{
			height += m_listChildren[i].GetMaxHeight();
		}

		return height;
	}

	/// <summary>
	/// Number of bottom lines that fit in the view, by the same walk as GotoLastLine.
	/// </summary>
	protected int GetLastShowCount()
	{
		int showCount = 0;
		int total = 0;

		for (int i = m_listChildren.Count - 1; i >= 0; --i )
		{
            if (total + m_listChildren[i].GetMaxHeight() > GetHeight())
			{
				return showCount;
			}
			total += m_listChildren[i].GetMaxHeight();
			++showCount;
		}
		return showCount;
	}

	private void DealRelationUrl(int index, ref UI_TextElement e)
	{
		for(int i=0; i<m_listChildren.Count; i++)
		{
			if(i == index - 1 && m_listChildren[i].DealRelationUrl(ref e, false))
			{
				return;
			}

			if(i == index + 1 && m_listChildren[i].DealRelationUrl(ref e, true))
			{
				return;
			}
		}
	}

	private void ClearAllMouseInUrlLine()
	{
		for(int i=0; i<m_listChildren.Count; i++)
		{
			m_listChildren[i].ClearMouseInUrlLine();
		}
	}

	private void SetScrollValue(int nScrollValue)
	{
		m_nScrollValue = nScrollValue;
		int height = m_nY - m_nMaxHeight;
		height = (height > 0) ? height : 0;
		if (m_nScrollValue > height)
		{
			m_nScrollValue = height;
		}
		int childHeight  = 0;
		for (int i = 0, iMax = m_listChildren.Count; i < iMax; i++)
		{
			if (m_nScrollValue <= childHeight)
			{
				m_nStartY = childHeight;
				m_nStartLine = i;
				break;
			}
			childHeight += m_listChildren[i].GetMaxHeight();
		}
		hasChanged = true;
		UpdateScrollBar();
	}

    /// <summary>
    /// Maps the bar's 0..1 value onto the overflow height and records a manual scroll, which pauses
    /// auto-scroll.
    /// </summary>
    private void OnScrollBarChange(UIScrollBar uiScrollBar)
    {
		m_fSetScrollTime = Time.time;
        float totalHeight = m_nY - m_nMaxHeight;
        if (totalHeight >= 0)
        {
            totalHeight *= uiScrollBar.scrollValue;
        }
        else
        {
            totalHeight = 0;
        }

        SetScrollValue((int)totalHeight);
    }

	/// <summary>
	/// Wheel values scale by -300, so a positive value scrolls up, e.g. 0.1 moves back 30; this
	/// only applies while the list is selected.
	/// </summary>
	private void OnScroll(float val)
	{
		m_fSetScrollTime = Time.time;
		if (m_bSelected && m_bSupportScrollWheel)
		{
			val *= -300f;
			int nSetvalue = Mathf.Max(0, m_nScrollValue + (int)val);
			SetScrollValue(nSetvalue);
		}
	}

    /// <summary>
    /// Drag moves the scroll by delta.y directly, under the same selection condition as the wheel.
    /// </summary>
    private void OnDrag(Vector2 delta)
    {
		m_fSetScrollTime = Time.time;
		if (m_bSelected && m_bSupportScrollWheel)
		{
			float val = delta.y;
            int nSetvalue = Mathf.Max(0, m_nScrollValue + (int)val);
			SetScrollValue(nSetvalue);
		}
    }

    /// <summary>
    /// Bar size is view over content and value is scroll over overflow, both capped at 1; e.g. m_nY
    /// 400, view 100 and scroll 150 give size 0.25 and value 0.5. Without overflow the bar is full
    /// at value 1.
    /// </summary>
    private void UpdateScrollBar()
    {
        if (null != m_verticalScrollBar)
        {
            float barSize = 1.0f;
            float scrollValue = 1.0f;
            float height = m_nY - m_nMaxHeight;

            if (height > 0)
            {
                barSize = (float)m_nMaxHeight / m_nY;
                barSize = (barSize <= 1L) ? barSize : 1;
                scrollValue = m_nScrollValue / height;
                scrollValue = (scrollValue <= 1) ? scrollValue : 1;
            }
            m_verticalScrollBar.SetBarSize(barSize);
            m_verticalScrollBar.SetValue(scrollValue);
		}
    }

	private void OnSelect(bool selected)
	{
		m_bSelected = selected;
	}

	/// <summary>
	/// Wrap width and view height used by layout, hit testing and scrolling.
	/// </summary>
	int GetWidth()
	{
		return m_nMaxWidth;
	}

	int GetHeight()
	{
		return m_nMaxHeight;
	}

}
