// Kinds of the combat states (CombatStateBase): Idle, Move, B and b two more, BeAttack (hits taken), Dead.
namespace Combat.Effects
{
    public enum CombatStateKind
    {
        Idle = 0,
        Move = 1,
        B = 2,
        b = 3,
        BeAttack = 4,
        Dead = 5
    }
}
