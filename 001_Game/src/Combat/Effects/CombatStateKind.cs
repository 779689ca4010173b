// Kinds of the combat states (CombatStateBase): A idle, a move, B and b two more, C hits taken, c dead.
namespace Combat.Effects
{
    public enum CombatStateKind
    {
        A = 0,
        a = 1,
        B = 2,
        b = 3,
        C = 4,
        c = 5
    }
}
