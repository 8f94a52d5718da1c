/*
 * Enumerates scene kinds; with no explicit values, Share is 0 and Realm 9.
 */
namespace ETModel
{
	public enum SceneType
	{
		Share,
		Game,
		Login,
		Lobby,
		Map,
		Launcher,
		Robot,
		BehaviorTreeScene,
		RobotClient,
		Realm,
	}
}
