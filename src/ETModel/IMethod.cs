/*
 * Defines abstract run contracts, one for instance methods and one for static methods, each taking
 * zero to three untyped object arguments.
 */
namespace ETModel
{
    public abstract class IInstanceMethod
    {
        public abstract void Run();
        public abstract void Run(object a);
        public abstract void Run(object a, object b);
        public abstract void Run(object a, object b, object c);
    }

    public abstract class IStaticMethod
    {
        public abstract void Run();
        public abstract void Run(object a);
        public abstract void Run(object a, object b);
        public abstract void Run(object a, object b, object c);
    }
}
