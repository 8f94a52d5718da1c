/*
 * Entity with a settable Name; Dispose returns early on an already disposed scene.
 */
namespace ETModel
{
	public sealed class Scene: Entity
	{
		public string Name { get; set; }

		public Scene()
		{
		}

		public Scene(long id): base(id)
		{
		}

		public override void Dispose()
		{
            if (IsDisposed)
            {
                return;
            }

            base.Dispose();
        }
	}
}
