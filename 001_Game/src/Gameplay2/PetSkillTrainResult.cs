// Outcome of a pet skill training reply: Learned (slot updated), the others are failure notices.
namespace Gameplay2
{
    public enum PetSkillTrainResult
    {
        Learned = 0,
        a = 1,
        B = 2,
        b = 3
    }
}
