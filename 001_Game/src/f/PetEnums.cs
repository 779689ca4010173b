namespace f
{
	// Pet kind/state (f.PetData.d): A, B, b, C stay in the main list (B fighting, b resting, C integrating), a is a reserve pet.
	public enum PetState
	{
		A = 0,
		a = 1,
		B = 2,
		b = 3,
		C = 4
	}

	// Soul kind of a soul upgrade reply: A soul 1, a soul 2, B soul 3, b soul 4 (DlgPetSoulUpgrade's numbering).
	public enum SoulKind
	{
		A = 1,
		a = 2,
		B = 3,
		b = 4
	}
}
