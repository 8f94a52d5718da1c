/*
 * Creates a UI from a Scene, type string and parent GameObject; removes by type string.
 */
using UnityEngine;

namespace ETModel
{
	public interface IUIFactory
	{
		UI Create(Scene scene, string type, GameObject parent);
		void Remove(string type);
	}
}
