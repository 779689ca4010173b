/*
 * DebugCommand is the main lineage's name of the chat slash-command processor (Chat.SendMsgUserChat:
 * Singleton<DebugCommand>.singleton.ProcessCommand); App.Tiles.GmCommandProcessor implements it.
 * Chat.cs and DlgEctypeEntry.cs name the namespace Game.Net in a using line.
 */
global using DebugCommand = App.Tiles.GmCommandProcessor;

namespace Game.Net
{
}
