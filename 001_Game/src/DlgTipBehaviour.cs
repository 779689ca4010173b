/*
 * The item tip's panel. The tip has the layout of the phone tip: the same controls at the same
 * paths, so it binds them as DlgTipPhoneBehaviour does.
 */
public class DlgTipBehaviour : DlgTipPhoneBehaviour
{
}
