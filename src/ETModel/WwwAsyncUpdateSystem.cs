/*
 * Forwards each per-frame update for a WWWAsync to its Update method.
 */
namespace ETModel
{
	[ObjectSystem]
	public class WwwAsyncUpdateSystem : UpdateSystem<WWWAsync>
	{
		public override void Update(WWWAsync self)
		{
			self.Update();
		}
	}
}
