namespace ETModel
{
    /// <summary>
    /// 序列化接口类
    /// </summary>
    public interface IComponentSerialize
    {
        /// <summary>
        /// 将所有结构属性的值赋值到原类型对应的属性 
        /// 框架内部会序列化内部所有UnityEngine的对象，UnityEngine对象不是所有类型都能序列化的。
        /// 如果遇到不能序列化的类型如：Animation。你需要把不能序列化的类型的成员先保存到能序列化的类型中如保存到AnimationName 然后重写这个方法，把AnimationName的值赋值到Animation中的对应的类型上面。 
        /// </summary>
        void BeginSerialize();
        /// <summary>
        /// 将原类型对应的属性的值赋值到自身响应的结构属性
        /// 框架内部会序列化内部所有UnityEngine的对象，UnityEngine对象不是所有类型都能序列化的。
        /// 如果遇到不能序列化的类型如：Animation。你需要把不能序列化的类型的成员先保存到能序列化的类型中如保存到AnimationName 然后重写这个方法，把AnimationName的值赋值到Animation中的对应的类型上面。
        /// </summary>
        void EndDeSerialize();
    }

}
