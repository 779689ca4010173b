// An entity's attribute values by attribute index, read from the main Game.Player attributes.
namespace Gameplay
{
	internal sealed class EntityAttributes
	{
		private readonly Game.Player owner;

		public EntityAttributes(Game.Player owner)
		{
			this.owner = owner;
		}

		public float GetValue(int index)
		{
			return owner.GetAttr(index);
		}
	}
}
