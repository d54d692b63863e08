/*
 * Six outcome values of a status effect, with NONE as the default value 0.
 */
namespace game
{
	public enum StatusEffectResult
	{
		NONE,
		OK,
		IMMUNE,
		BLOCKED,
		BUSY,
		WAIT,
	}
}
