/*
 * Tells the server the player left the capsule hall (DlgCapsuleMain's close and buy-gold buttons); it carries no fields.
 */
namespace Gameplay
{
    public class CloseStallRequest : global::App.Gameplay.GameplayMessage
    {
    }
}
