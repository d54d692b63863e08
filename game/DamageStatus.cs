/*
 * INVALID is first, so default(DamageStatus) is INVALID.
 */
namespace game
{
	public enum DamageStatus
	{
		INVALID,
		HIT,
		CRIT,
		BLOCK,
		DODGE,
	}
}
