/*
 * Wraps one view's GameObject as an entity. The awake system supplies the GameObject, and Dispose
 * destroys it after base disposal and leaves the property null, so Name cannot be read after
 * disposal.
 */
using UnityEngine;

namespace ETModel
{
	[ObjectSystem]
	public class UIAwakeSystem : AwakeSystem<UI, GameObject>
	{
		public override void Awake(UI self, GameObject gameObject)
		{
			self.Awake(gameObject);
		}
	}

	/// <summary>
	/// 一个界面实体, 持有界面的GameObject, Dispose时销毁它
	/// </summary>
	public sealed class UI : Entity
	{
		public GameObject GameObject { get; private set; }

		public string Name
		{
			get
			{
				return this.GameObject.name;
			}
		}

		public void Awake(GameObject gameObject)
		{
			this.GameObject = gameObject;
		}

		public override void Dispose()
		{
			if (this.IsDisposed)
			{
				return;
			}

			base.Dispose();

			UnityEngine.Object.Destroy(this.GameObject);
			this.GameObject = null;
		}
	}
}
