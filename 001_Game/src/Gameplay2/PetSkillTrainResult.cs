// Outcome of a pet skill training reply: A learned (slot updated), the others are failure notices.
namespace Gameplay2
{
    public enum PetSkillTrainResult
    {
        A = 0,
        a = 1,
        B = 2,
        b = 3
    }
}
