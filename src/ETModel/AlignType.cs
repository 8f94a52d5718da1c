/*
 * Three alignment options, left, center and right, stored in one byte.
 */
namespace ETModel
{
	public enum AlignType:byte
	{
		Left,
		Center,
		Right,
	}
}
