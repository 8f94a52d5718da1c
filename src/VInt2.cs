/// <summary>
/// Integer 2D vector (a point or a direction of VLine).
/// </summary>
public struct VInt2
{
    public int x;
    public int y;

    public VInt2(int x, int y)
    {
        this.x = x;
        this.y = y;
    }
}
