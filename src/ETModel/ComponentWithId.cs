/*
 * Adds a settable Id that defaults to the InstanceId, which the base constructor assigns first.
 */
namespace ETModel
{
	/// <summary>
	/// 带Id的组件, Id默认等于创建时的InstanceId
	/// </summary>
	public abstract class ComponentWithId : Component
	{
		public long Id { get; set; }

		protected ComponentWithId()
		{
			this.Id = this.InstanceId;
		}

		protected ComponentWithId(long id)
		{
			this.Id = id;
		}
	}
}
