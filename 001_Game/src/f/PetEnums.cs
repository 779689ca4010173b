namespace f
{
	// Pet kind/state (f.PetData.m_State): Owned, Fighting, Resting and Integrating stay in the main list, Reserve is a reserve pet.
	public enum PetState
	{
		Owned = 0,
		Reserve = 1,
		Fighting = 2,
		Resting = 3,
		Integrating = 4
	}

	// Soul kind of a soul upgrade reply: Soul1 to Soul4 (DlgPetSoulUpgrade's numbering).
	public enum SoulKind
	{
		Soul1 = 1,
		Soul2 = 2,
		Soul3 = 3,
		Soul4 = 4
	}
}
