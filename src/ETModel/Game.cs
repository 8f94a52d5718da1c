/*
 * Holds lazily created process-wide singletons: the root Scene, which gets a TimerComponent on
 * first access, an EventSystem and an ObjectPool. Close disposes the scene and clears all three
 * fields, so the next access to any property builds a fresh instance.
 */
namespace ETModel
{
    public static class Game
    {
        private static Scene scene;
        public static Scene Scene
        {
            get
            {
                if (scene != null)
                {
                    return scene;
                }

                scene = new Scene();
                scene.AddComponent<TimerComponent>();
                
                return scene;
            }
        }

        private static EventSystem eventSystem;
        public static EventSystem EventSystem
        {
            get
            {
                return eventSystem ?? (eventSystem = new EventSystem());
            }
        }

	    private static ObjectPool objectPool;
	    public static ObjectPool ObjectPool
	    {
		    get
		    {
		        return objectPool ?? (objectPool = new ObjectPool());
		    }
	    }

	    public static void Close()
        {
			// This reads the field directly, so Scene must have been read at least once before
			// Close is called.
			scene.Dispose();
            eventSystem = null;
		    scene = null;
		    objectPool = null;
        }
    }
}
