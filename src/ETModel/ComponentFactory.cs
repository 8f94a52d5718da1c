/*
 * Creates components from the object pool, registers them with the EventSystem so Start, Update
 * and LateUpdate reach them, then runs the matching Awake systems.
 */
namespace ETModel
{
	/// <summary>
	/// 从对象池取组件, 注册到EventSystem, 然后执行Awake
	/// </summary>
	public static class ComponentFactory
	{
		public static T CreateWithParent<T>(Component parent) where T : Component
		{
			T component = Game.ObjectPool.Fetch<T>();
			// Parent is set before Add and Awake, so Awake systems can already read it.
			component.Parent = parent;
			Game.EventSystem.Add(component);
			Game.EventSystem.Awake(component);
			return component;
		}

		public static T Create<T>() where T : Component
		{
			T component = Game.ObjectPool.Fetch<T>();
			Game.EventSystem.Add(component);
			Game.EventSystem.Awake(component);
			return component;
		}

		public static T Create<T, A>(A a) where T : Component
		{
			T component = Game.ObjectPool.Fetch<T>();
			Game.EventSystem.Add(component);
			Game.EventSystem.Awake(component, a);
			return component;
		}
	}
}
