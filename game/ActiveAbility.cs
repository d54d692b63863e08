namespace game
{
	/// <summary>
	/// An ability whose script is running.
	/// </summary>
	public class ActiveAbility
	{
		public delegate void OnFinishCb();

		public ProtoAbility proto;
		public int index = -1;
		public BehaviorTreeNode script;
		public bool is_primary;
		public bool is_autopilot;
		public float time_stamp;
		public EnumAbilityStatus status;
		public OnFinishCb OnFinish;
	}
}
