/*
 * Phone counterpart of DlgChatBehaviour: Game.UI.Hide.DlgChatPhone drives the same chat widgets
 * under the same paths, so the bindings and placeholders are DlgChatBehaviour's.
 */
public class DlgChatPhoneBehaviour : DlgChatBehaviour
{
}
