// Stand-in of NGUI: UIButton (a UIButtonColor that can be switched off).
using UnityEngine;

public class UIButton : UIButtonColor
{
}
