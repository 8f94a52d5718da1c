/*
 * Awake callbacks taking the target object plus zero to three typed arguments, one interface per
 * arity.
 */
namespace ETModel
{
    public interface IAwake<A>
    {
        void Run(object o, A a);
    }

    public interface IAwake<A, B>
    {
        void Run(object o, A a, B b);
    }

    public interface IAwake<A, B, C>
    {
        void Run(object o, A a, B b, C c);
    }

    // 无参数Awake
    public interface IAwake
    {
        void Run(object o);
    }
}
