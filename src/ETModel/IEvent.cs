/*
 * Handle overloads take zero, one, two, three or five untyped arguments.
 */
namespace ETModel
{
    /// <summary>
    /// 多播事件系统接口，逻辑接口都通过事件进行调用
    /// </summary>
	public interface IEvent
	{
		void Handle();

		void Handle(object a);

		void Handle(object a, object b);

		void Handle(object a, object b, object c);

        void Handle(object a, object b, object c, object d, object e);
	}
}
