/*
 * The claim of the award the me-panel's capsule button offers; it carries no fields.
 */
namespace I
{
    public class AwardRequest : global::App.Gameplay.GameplayMessage
    {
    }
}
