/*
 * Keeps its object across scene loads, cleans up Messenger when disabled, and destroys itself when
 * the application quits.
 */
using UnityEngine;

namespace ETModel
{
    public class MessengerHelper : MonoBehaviour
	{
		private void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}

		public void OnDisable()
		{
			Messenger.Cleanup();
		}

        public void OnApplicationQuit()
        {
            Destroy(this.gameObject);
        }

    }
}
