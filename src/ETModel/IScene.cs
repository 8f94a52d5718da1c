/*
 * Scene hooks OnEnter, OnExit and OnDestroy, all without arguments.
 */
namespace ETModel
{
    public interface IScene
    {
        void OnEnter();
        void OnExit();
        void OnDestroy();
    }
}
