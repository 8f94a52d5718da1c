/// <summary>
/// Small shared types: address family, gender, order info, pool growth mode and line segment.
/// </summary>
public enum ADDRESSFAM
{
    IPv4 = 0,
    IPv6 = 1,
}

public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}

public interface IOrderInfo
{
    ETModel.PayType payinfo { get; set; }
}

public enum PoolInflationType
{
    INCREMENT = 0,
    DOUBLE = 1,
}

public struct VLine
{
    public VInt2 point;
    public VInt2 direction;
}
