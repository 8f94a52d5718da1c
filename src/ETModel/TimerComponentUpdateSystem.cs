/*
 * Update handler that forwards each update of a TimerComponent to its own Update method.
 */
namespace ETModel
{
	[ObjectSystem]
	public class TimerComponentUpdateSystem: UpdateSystem<TimerComponent>
	{
		public override void Update(TimerComponent self)
		{
			self.Update();
		}
	}
}
